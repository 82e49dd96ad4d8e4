using QuaroTo.Custom_Classes.ClientServer;
using QuaroTo.Designs.Controllers;

namespace GalroNex.Custom_Classes
{
    /// <summary>
    /// Holds the one main window and the one request handler of the program.
    /// </summary>
    internal class OBBENIAEnvironment
    {
        private static OBBENIAEnvironment instance;
        public static OBBENIAEnvironment Instance
        {
            get
            {
                if (instance == null)
                    instance = new OBBENIAEnvironment();
                return instance;
            }
        }

        private FormManager formManager;
        private RequestHandler requestHandler = new RequestHandler();

        /// <summary>
        /// Created on first use; its constructor must not ask for itself again.
        /// </summary>
        public FormManager GetFormManager()
        {
            if (formManager == null)
                formManager = new FormManager();
            return formManager;
        }

        public RequestHandler getRequestHandler()
        {
            return requestHandler;
        }
    }
}
