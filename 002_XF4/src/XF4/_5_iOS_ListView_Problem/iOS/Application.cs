using System;
using System.Linq;
using UIKit;

namespace XF4._5_iOS_ListView_Problem.iOS
{
    /// <summary>
    /// Main passes the name "AppDelegate", which must match the Register attribute on the delegate
    /// class, or iOS cannot find it.
    /// </summary>
    public class Application
    {
        // This is the main entry point of the application.
        static void Main(string[] args)
        {
            // if you want to use a different Application Delegate class from "AppDelegate"
            // you can specify it here.
            UIApplication.Main(args, null, "AppDelegate");
        }
    }
}
