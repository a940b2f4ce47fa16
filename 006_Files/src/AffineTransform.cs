/// <summary>
/// Holds a 2D affine transform as a 2x3 matrix stored in double precision, with a point (x, y)
/// mapping to (x*m11 + y*m21 + dx, x*m12 + y*m22 + dy). The default constructor gives the identity.
/// Getters narrow each value to float for callers. Composition goes through the * operator, and
/// Clone gives an independent copy that can be changed without touching the source.
/// </summary>
internal sealed class AffineTransform
{
  private double m_m11;
  private double m_m12;
  private double m_m21;
  private double m_m22;
  private double m_dx;
  private double m_dy;

  public AffineTransform( )
  {
    m_m11 = 1.0;
    m_m22 = 1.0;
  }

  public AffineTransform( double a , double b , double c , double d , double e , double f )
  {
    m_m11 = a;
    m_m12 = b;
    m_m21 = c;
    m_m22 = d;
    m_dx = e;
    m_dy = f;
  }

  public float GetM11( ) { return (float)m_m11; }
  public float GetM12( ) { return (float)m_m12; }
  public float GetM21( ) { return (float)m_m21; }

  public float GetM22( ) { return (float)m_m22; }
  public float GetDx( ) { return (float)m_dx; }
  public float GetDy( ) { return (float)m_dy; }

  public void Translate( double tx , double ty )
  {
    // The offset is pushed through the current linear part, so the translation applies before this
    // transform: tx=1 with m11=2 moves dx by 2, not by 1.
    m_dx += m_m11 * tx + m_m21 * ty;
    m_dy += m_m12 * tx + m_m22 * ty;
  }

  public AffineTransform Clone( )
  {
    AffineTransform copy = new AffineTransform( );
    copy.m_m11 = m_m11;
    copy.m_m12 = m_m12;
    copy.m_m21 = m_m21;
    copy.m_m22 = m_m22;
    copy.m_dx = m_dx;
    copy.m_dy = m_dy;
    return copy;
  }

  public static AffineTransform operator *( AffineTransform matrix1 , AffineTransform matrix2 )
  {
    AffineTransform newm = new AffineTransform( );

    // The row-vector product means matrix1 is applied first and matrix2 second; swapping the
    // operands changes the result whenever either has rotation or shear.
    newm.m_m11 = ( matrix1.m_m11 * matrix2.m_m11 ) + ( matrix1.m_m12 * matrix2.m_m21 );
    newm.m_m12 = ( matrix1.m_m11 * matrix2.m_m12 ) + ( matrix1.m_m12 * matrix2.m_m22 );
    newm.m_m21 = ( matrix1.m_m21 * matrix2.m_m11 ) + ( matrix1.m_m22 * matrix2.m_m21 );
    newm.m_m22 = ( matrix1.m_m21 * matrix2.m_m12 ) + ( matrix1.m_m22 * matrix2.m_m22 );
    newm.m_dx = ( matrix1.m_dx * matrix2.m_m11 ) + ( matrix1.m_dy * matrix2.m_m21 ) + matrix2.m_dx;
    newm.m_dy = ( matrix1.m_dx * matrix2.m_m12 ) + ( matrix1.m_dy * matrix2.m_m22 ) + matrix2.m_dy;

    return newm;
  }
}
