/*
 * Declares the display side that AxisPresenter reports to: the unit setting it reads and writes,
 * the start-up folder, and callbacks for setup, messages, per-axis positions already formatted as
 * text, and finished moves.
 */
using AxisControlLibrary.Configuration;
using CommonAxisTypes;

namespace AxisControlLibrary
{
    /// <summary>
    /// What AxisPresenter shows its results on.
    /// </summary>
    internal interface IAxisView
    {
        Unit Units { get; set; }

        string StartupPath { get; }

        void OnSetup(AxisType axisType, string controllerType, bool daisyChained);

        void OnMessage(string message);

        void SetPosition(AxisType axisType, string position);

        void OnMoveComplete(AxisType axisType, AxisAction axisAction);
    }
}
