/*
 * Gets SolidWorks from ConnectSW.iSwApp and prints its revision, printing any SWException's
 * message instead of letting it escape.
 */
using System;
using BelvaVik;
using SolidWorks.Interop.sldworks;

namespace Example
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            try
            {
                SldWorks swApp = ConnectSW.iSwApp;
                // A null connection is taken as the user cancelling, so nothing is queried.
                if (swApp == null)
                {
                    Console.WriteLine("用户取消");
                    return;
                }
                Console.WriteLine("SolidWorks " + swApp.RevisionNumber());
            }
            catch (SWException ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }
}
