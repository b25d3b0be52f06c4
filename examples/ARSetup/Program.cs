// The desktop and setup wizard host's part for the AR customer setup page, and no more:
//   mono ARSetup.exe DATAFOLDER [USER PASSWORD]
// It fills the app shell with the settings and starts the core through the AR task-info
// provider, creates the AR files when master.ARM is missing, starts the AR task, and shows the
// customers drop-down and the customer page in live mode. Finish leaves the page (saving the
// customers) and closes the window.
using System;
using System.IO;
using System.Windows.Forms;
using ARCOMMON;
using Sage.AOF;
using Sage.AR;
using Sage.Business.CRE;
using Sage.Business.CRE.AccountsReceivable;
using Sage.GoldInterop;
using Sage.UI.AppShell;
using Sage.Windows.Forms;
using Sage.Windows.Forms.CRE.AccountsReceivable;
using Sage.Windows.Forms.CRE.AccountsReceivable.SetupWizard;
using Sage.Windows.Forms.CRE.Controls;

static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.Error.WriteLine("usage: ARSetup.exe DATAFOLDER [USER PASSWORD]");
            return 2;
        }
        string folder = Path.GetFullPath(args[0]);
        Directory.CreateDirectory(folder);

        AppShell shell = new AppShell("ARSetup");
        shell.SetSetting("DataFolder", folder);
        shell.SetSetting("UserID", args.Length > 1 ? args[1] : "");
        shell.SetSetting("Password", args.Length > 2 ? args[2] : "");
        new ARTaskInfoProviderBase("ARCUST", 0, "CUST", 0).Initialize(shell);
        ServiceHost.Register("AR_Entity_Commands", new ARAgentFactory());

        if (tsxCore.FindFile(folder, "master", "ARM") == null)
            foreach (string command in new[] { "CreateARM", "CreateARS", "CreateARV" })
                if (ServiceHost.Execute(folder, "AR_Entity_Commands:" + command, null, new string[0]) == null) return 1;

        REPTaskManager task = new REPTaskManager(1);
        short status = task.StartTask();
        if (status != 0) Console.Error.WriteLine("The AR task opened its files with status " + status + ": a data file of the suite is missing.");

        WorkingSetV1 workingSet = new WorkingSetV1();
        workingSet.SetValue("PreviewMode", false);
        workingSet.SetValue(ServiceHost.ConnectionName, folder);
        workingSet.SetValue("TextService", new TextService(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AR_TextResources.xml")));
        workingSet.SetValue("AppShell", shell);

        Application.EnableVisualStyles();
        Form window = new Form { Text = "Accounts Receivable Setup", Width = 720, Height = 560 };
        CustomerPage page = new CustomerPage(workingSet) { Dock = DockStyle.Fill };
        page.OnOneTimePreActivate();
        page.OnOneTimeInitialization();

        Label description = new Label { Text = page.Description, Dock = DockStyle.Top, Height = 24 };
        ComboBoxExt1 customers = new ComboBoxExt1 { Name = "Customers", Dock = DockStyle.Top, DataProvider = DataProviders.CustomersDataProvider };
        Button finish = new Button { Text = "Finish", Dock = DockStyle.Bottom };
        finish.Click += (sender, e) =>
        {
            page.OnElementDeactivate(ElementDeactivationDirection.Forward);
            window.Close();
        };
        window.FormClosing += (sender, e) => e.Cancel = !task.BeforeEndTask();
        window.Controls.Add(page);
        window.Controls.Add(customers);
        window.Controls.Add(description);
        window.Controls.Add(finish);
        Application.Run(window);
        return 0;
    }
}
