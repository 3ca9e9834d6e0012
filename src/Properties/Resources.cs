/*
 * Gives lazy access to the assembly's embedded resources under the base name
 * eSec.Properties.Resources and holds a culture setting.
 */
namespace eSec.Properties
{
    internal class Resources
    {
        static private System.Resources.ResourceManager _resMgr = null;
        static private System.Globalization.CultureInfo _resCulture = null;

        internal Resources() { }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The manager is created on the first read, and the same instance is returned
                // afterwards.
                if (_resMgr == null)
                    _resMgr = new System.Resources.ResourceManager("eSec.Properties.Resources", typeof(Resources).Assembly);
                return _resMgr;
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture
        {
            // Only stores the value; nothing in this class reads it.
            get { return _resCulture; }
            set { _resCulture = value; }
        }
    }
}
