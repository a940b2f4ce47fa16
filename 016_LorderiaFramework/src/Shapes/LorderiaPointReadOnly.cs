/*
 * Holds three float coordinates that are assigned only in constructors and exposed through
 * getters, so a value cannot change after it is created. It can be built from a LorderiaPoint,
 * from two or three raw coordinates, or empty with all zeros, and ToLorderiaPoint returns a new
 * LorderiaPoint with the same values.
 */
namespace Lorderia.Framework.Shapes
{
  public class LorderiaPointReadOnly
  {
    #region Member Variables
    private float m_fVal1;
    private float m_fVal2;
    private float m_fVal3;
    #endregion

    #region Accessors
    public float X
    {
        get
        {
            return m_fVal1;
        }
    }
    public float Y
    {
        get
        {
            return m_fVal2;
        }
    }
    public float Z
    {
        get
        {
            return m_fVal3;
        }
    }
    #endregion

    #region Public Methods

    /// <summary>
    /// Copies the point's coordinates at construction, so later changes to point are not seen here.
    /// </summary>
    public LorderiaPointReadOnly(LorderiaPoint point)
      : this(point.X, point.Y, point.Z)
    {
    }

        public LorderiaPointReadOnly()
        {
        }
      
    /// <summary>
    /// Z keeps its default of 0.
    /// </summary>
    public LorderiaPointReadOnly(float x, float y)
    {
      m_fVal1 = x;
      m_fVal2 = y;
    }


    public LorderiaPointReadOnly(float x, float y, float z)
    {
      m_fVal1 = x;
      m_fVal2 = y;
      m_fVal3 = z;
    }

    public LorderiaPoint ToLorderiaPoint()
    {
      return new LorderiaPoint(X, Y, Z);
    }

    #endregion
  }
}
