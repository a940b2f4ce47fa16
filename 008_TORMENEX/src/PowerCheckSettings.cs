namespace TORMENEX
{
	/// <summary>
	/// PowerCheckSettings: the laser power check options; Defaults holds one instance.
	/// </summary>
	public class PowerCheckSettings
	{
	}
}
