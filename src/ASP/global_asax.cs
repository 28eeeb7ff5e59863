/*
 * Handles ASP.NET application and session lifecycle events, where only session start does work by
 * calling hand.new_session. The separate factory class builds application instances through a
 * plain constructor call.
 */
#pragma warning disable 1591

namespace ASP
{
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class global_asax : System.Web.HttpApplication
    {
        
        /// <summary>
        /// Static, so one flag is shared by every application instance; the first constructed
        /// instance sets it to true.
        /// </summary>
        private static bool @__initialized;
        
        private void Application_Start(object sender, System.EventArgs e)
        {
        }
        
        private void Application_End(object sender, System.EventArgs e)
        {
        }
        
        private void Application_Error(object sender, System.EventArgs e)
        {
        }
        
        private void Session_Start(object sender, System.EventArgs e)
        {
            // ASP.NET raises Session_Start once for each new session it creates, so this call runs
            // once per session.
            hand.new_session();
        }
        
        private void Session_End(object sender, System.EventArgs e)
        {
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global_asax()
        {
            if ((@__initialized == false))
            {
                @__initialized = true;
            }
        }
        
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                // If Context.Profile holds some other profile type, this cast throws
                // InvalidCastException.
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
    }
}
namespace __ASP
{
    using System;

    internal class FastObjectFactory_app_global_asax
    {
        private FastObjectFactory_app_global_asax()
        {
        }

        private static object Create_ASP_global_asax()
        {
            // Each call returns a new instance, with no caching.
            return new ASP.global_asax();
        }
    }
}
