/*
 * Layer with a color and a numeric identifier, visible by default.
 */
using System.Drawing;

public class clsToolLayer
{
    public Color Color; //颜色
    public float Number; //编号
    public bool Hidden; //是否隐藏

    // 构造函数
    public clsToolLayer(float number, Color color)
    {
        Number = number;
        Color = color;
        Hidden = false;
    }
}
