/*
 * Plain holder for one drawable 2D point list with its colour and flags.
 */
using System.Drawing;
using CalvaLio;
using FenneLin.Algorithm;
using FenneLin.Shapes3D;

public class clsDisplayList
{
  public int ParentIndex;
  public Color Color;
  public PointF[] Points;
  public bool InView = true;
  public bool Rapid = true;
}
