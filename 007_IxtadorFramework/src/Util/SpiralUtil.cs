using System;
using Ixtador.Framework.Shapes;

namespace Ixtador.Framework.Util
{
	/// <summary>
	/// 	<para>
	/// 		Utility functions that are applicatble to spirals.
	/// 	</para>
	/// </summary>
	public sealed class SpiralUtil
	{
		/// <summary>
		/// 	<para>
		/// 		Calculates the start point of the spiral.
		/// 	</para>
		/// </summary>
		/// <param name="spiral">
		/// 	<para>
		/// 		The input spiral for which the calculation is performed.
		/// 	</para>
		/// </param>
		/// <returns>
		/// 	<para>
		/// 		Start point of the specified spiral.
		/// 	</para>
		/// </returns>
		public static IxtadorPoint GetStartPoint(IxtadorSpiral spiral)
		{
			// Turns are radius divided by pitch; a Pitch of zero gives infinity or NaN, which then
			// runs into every angle below.
			float innerTurns = spiral.InnerRadius / spiral.Pitch;
			float outerTurns = spiral.OuterRadius / spiral.Pitch;
			// A clockwise spiral flips the sign of the Y and angle terms.
			int direction = spiral.Clockwise ? -1 : 1;
			float outerX = spiral.OuterRadius * (float)Math.Cos(spiral.Angle);
			float outerY = direction * spiral.OuterRadius * (float)Math.Sin(spiral.Angle);
			// The phase is set so that the outer end lies at Angle; Atan2 gives that angle, minus
			// the winding of the outer turns.
			float phase = (float)(Math.Atan2(outerY / spiral.Pitch / outerTurns, outerX / spiral.Pitch / outerTurns) - 2 * Math.PI * outerTurns);
			// The start angle adds the inner winding to the same phase and applies the direction
			// sign.
			float startAngle = direction * (2 * (float)Math.PI * innerTurns + phase);

			// The start lies on the inner radius around the centre, and keeps the centre's Z.
			double startX = (spiral.CenterPoint.X + spiral.InnerRadius * Math.Cos(startAngle));
			double startY = (spiral.CenterPoint.Y + spiral.InnerRadius * Math.Sin(startAngle));
			return new IxtadorPoint((float)startX, (float)startY, spiral.CenterPoint.Z);
		}
		/// <summary>
		/// 	<para>
		/// 		Calculates the end point of the spiral.
		/// 	</para>
		/// </summary>
		/// <param name="spiral">
		/// 	<para>
		/// 		The input spiral for which the calculation is performed.
		/// 	</para>
		/// </param>
		/// <returns>
		/// 	<para>
		/// 		End point of the specified spiral.
		/// 	</para>
		/// </returns>
		public static IxtadorPoint GetEndPoint(IxtadorSpiral spiral)
		{
			// Number of turns to the outer radius, as in GetStartPoint.
			float outerRadiusDX = spiral.OuterRadius / spiral.Pitch;
			int angleShift = spiral.Clockwise ? -1 : 1;
			float outerX = spiral.OuterRadius * (float)Math.Cos(spiral.Angle);
			float outerY = angleShift * spiral.OuterRadius * (float)Math.Sin(spiral.Angle);
			// The same phase as in GetStartPoint, so both ends come from one shared angular
			// reference.
			float phase = (float)(Math.Atan2(outerY / spiral.Pitch / outerRadiusDX, outerX / spiral.Pitch / outerRadiusDX) - 2 * Math.PI * outerRadiusDX);
			// Pitch times turns equals OuterRadius, and the angle comes back to Angle, so the end
			// lies at OuterRadius in the direction of Angle from the centre, mirrored in Y when
			// clockwise.
			float endX = spiral.Pitch * outerRadiusDX * (float)Math.Cos(2 * Math.PI * outerRadiusDX + phase) + spiral.CenterPoint.X;
			float endY = angleShift * spiral.Pitch * outerRadiusDX * (float)Math.Sin(2 * Math.PI * outerRadiusDX + phase) + spiral.CenterPoint.Y;
			return new IxtadorPoint(endX, endY, spiral.CenterPoint.Z);
		}
	}
}
