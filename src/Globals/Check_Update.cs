/*
 * Holds the process-wide cls_APP instance and a paint flag in static fields, and the entry point,
 * which sets up Windows Forms rendering and runs frm_Update as the main form.
 */
using System;
using System.Windows.Forms;

//
using Telmetec.App;
//




namespace Globals
{
	internal class My
	{
		
public static cls_APP App;
		public My()
		{
		}
		
public static bool bFormPainted = false;
	}
}

namespace CheckUpdate
{
		static class Program
	{
		/// <summary>
		/// Point d'entrée principal de l'application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new CheckUpdate.frm_Update());
		}
	} // FIN
}
