/*
 * Builds the main window first, then runs it unless another copy is detected outside the OpenData
 * edition; any exception is printed to the console and Main returns.
 */
using System;
using System.Windows.Forms;
using IntelligentPlanning;

internal static class Program
{
    public static Form MainForm;

    [STAThread]
    private static void Main(string[] args)
    {
        try
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The window is constructed before the instance check, so its constructor runs even
            // when the program then refuses to start.
            MainForm = new AutoBetsWindow(args);
            if (BetCalculator.IsAnotherInstanceRunning() && AppState.CurrentAppType != ConfigurationStatus.AppType.OpenData)
            {
                BetCalculator.ShowMessageBox("同目录下程序禁止多开，想多开请复制目录！", true, MessageBoxIcon.Asterisk, "");
            }
            else
            {
                Application.Run(MainForm);
            }
        }
        catch (Exception e)
        {
            Console.WriteLine(e.ToString());
            return;
        }
    }

}
