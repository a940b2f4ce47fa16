/// <summary>
/// 运动指令地址集合
/// </summary>
internal class clsMotion
{
    public Address DrillRapid;
    public Address Rapid;
    public Address Linear;
    public Address CCArc;
    public Address CWArc;
    public Address Inc;
    public Address Abs;
    public Address Rotary;
    public Address SubCall;
    public Address SubReturn;
    /// <summary>
    /// Each array slot is a default Address, with Value 0, StringValue null and no Label, until it
    /// is assigned.
    /// </summary>
    public Address[] Drills = new Address[10];
    public Address[] ReturnLevel = new Address[2];
    public Address[] Plane = new Address[3];

    /// <summary>
    /// The field initializers size the arrays to 10 drill, 2 return-level and 3 plane slots.
    /// </summary>
    public clsMotion()
    {
    }
}
