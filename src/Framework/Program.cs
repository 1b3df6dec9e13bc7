#region Using Directives

using DRAVEVIO.Robotics.Paint.TPU.Screens.EventLog;
using System;
using System.IO;
using System.Windows.Forms;

#endregion Using Directives

namespace DRAVEVIO.Robotics.Paint.TPU
{
    /// <summary>
    /// The pendant program's start.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.Run(Start(Console.In));
        }

        /// <summary>
        /// Connects the robot controller to the input, creates the application, loads the error
        /// pop-up plug-in and shows the event log overview.
        /// </summary>
        internal static TpuApplication Start(TextReader input)
        {
            Paint.Controller.IRC5.Controller controller = new Paint.Controller.IRC5.Controller();
            TpuWindowBaseRobot.Controller = controller;
            TpuApplication application = new TpuApplication();
            ITpuPlugIn plugIn = new TpuWndEventPopup();
            plugIn.Initialize(application);
            application.TpuShow(new TpuWndEventOverview());
            controller.Listen(input);
            return application;
        }
    }
}
