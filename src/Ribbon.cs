/*
 * Ribbon extension that Office loads through COM. GetCustomUI supplies the ribbon XML from an
 * embedded resource, Ribbon_Load keeps the ribbon interface it is given, and the button callback
 * opens the add-in's panel.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;
using Office = Microsoft.Office.Core;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Reflection;

namespace cyvenor
{
    /// <summary>
    /// Office calls this class through COM, so it must be visible to COM.
    /// </summary>
    [ComVisible(true)]
    public class Ribbon : Office.IRibbonExtensibility
    {
        private Office.IRibbonUI ribbon;

        public Ribbon()
        {
        }
        public Bitmap GetCustomImage(Office.IRibbonControl control)
        {
            return Properties.Resources.logo_filled;

        }
        public string GetCustomUI(string ribbonID)
        {
            // Manifest resource names are the default namespace plus the file name, so this asks
            // for the embedded Ribbon.xml.
            return GetResourceText("cyvenor.Ribbon.xml");
        }

        public void Ribbon_Load(Office.IRibbonUI ribbonUI)
        {
            ribbon = ribbonUI;
        }


        public void JalnelioButtonClick(Office.IRibbonControl control)
        {
            // Debug.WriteLine runs only in builds where DEBUG is defined.
            System.Diagnostics.Debug.WriteLine("******* RIBBON BUTTON CLICKED ******");

            Globals.ThisAddIn.OpenPanel();
        }


        /// <summary>
        /// Compares the wanted name with each manifest resource name, ignoring case, and returns
        /// the full text of the first match; returns null when no name matches.
        /// </summary>
        private static string GetResourceText(string resourceName)
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            string[] resourceNames = asm.GetManifestResourceNames();
            for (int i = 0; i < resourceNames.Length; ++i)
            {
                if (string.Compare(resourceName, resourceNames[i], System.StringComparison.OrdinalIgnoreCase) == 0)
                {
                    using (StreamReader resourceReader = new StreamReader(asm.GetManifestResourceStream(resourceNames[i])))
                    {
                        if (resourceReader != null)
                        {
                            return resourceReader.ReadToEnd();
                        }
                    }
                }
            }
            return null;
        }
    }
}
