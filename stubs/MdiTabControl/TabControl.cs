/*
 * Stands in for MdiTabControl.dll, the outside tab-control library the program ships beside its exe.
 * The program calls none of its members; the install check (BetCalculator.ValidateInstallLocation)
 * only wants the file next to IntelligentPlanning.exe. The stand-in is a plain tab control.
 */
namespace MdiTabControl
{
    public class TabControl : System.Windows.Forms.TabControl
    {
    }
}
