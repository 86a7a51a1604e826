/*
 * Starts the WinForms application: it clears temp files, makes "." the thread's decimal separator,
 * applies a custom skin and font, loads user-profile settings and their UI language, and opens the
 * main form unless an update is launched.
 */
using System;
using System.Windows.Forms;
using DevExpress.UserSkins;
using System.IO;
using System.Threading;
using System.Globalization;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using System.Reflection;
using DevExpress.XtraEditors;


namespace Dialogs
{
	static class Program
	{
		/// <summary>
		/// Der Haupteinstiegspunkt für die Anwendung.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Bootstrapper.Clear_Temp_Files();

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			// A CultureInfo built from a name is writable, so its separator can be changed before
			// it replaces the thread's culture.
			CultureInfo MeineKultur = new CultureInfo(Thread.CurrentThread.CurrentCulture.Name);
			MeineKultur.NumberFormat.NumberDecimalSeparator = ".";

			Thread.CurrentThread.CurrentCulture = MeineKultur;

			SkinManager.EnableFormSkins();
			bool ok = SkinManager.Default.RegisterAssembly(typeof(Zenith30AssistantSKIN).Assembly);
			UserLookAndFeel.Default.SetSkinStyle("Zenith 120 Assistant");
			WindowsFormsSettings.DefaultFont = new System.Drawing.Font("Verdana", 6.75F);
			// The settings must be loaded here, because the next line reads the language from
			// them.
			MainForm._MyRegistry = new AppSettings(Path.Combine(PathProvider.GetUserProfilePath(), AppSettings.SettingsFileName), Application.ProductName, false);
			ResourceLoader.SetLang(Assembly.GetExecutingAssembly(), "Zenith_Manager", MainForm._MyRegistry.Language);
			// A true result means an update was launched, so the main form is never run and Main
			// simply ends.
			if (!UpdateManager.ConfirmAndLaunchUpdate(Application.ProductName, PathProvider.GetUserProfilePath()))
			{
				Application.Run(new MainForm());
			}
		}
	}
}
