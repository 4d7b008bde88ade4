namespace StartControlSync {
/// <summary>
/// ProjectInstaller
/// </summary>
public partial class ProjectInstaller : System.Configuration.Install.Installer
{
	private System.ComponentModel.IContainer components;
	private System.ServiceProcess.ServiceInstaller _StartControlSyncInstaller;
	private System.ServiceProcess.ServiceProcessInstaller _StartControlSyncProcessInstaller;
	private System.Diagnostics.EventLogInstaller StartControlSyncEventLogInstaller;
	
	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	[System.Diagnostics.DebuggerNonUserCode()]
	protected override void Dispose(bool disposing)
	{
		try {
			if (disposing && (components != null)) {
				components.Dispose();
			}
		} finally {
			base.Dispose(disposing);
		}
	}

	
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	private void InitializeComponent()
	{
		this.StartControlSyncProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
		this.StartControlSyncInstaller = new System.ServiceProcess.ServiceInstaller();
		this.StartControlSyncEventLogInstaller = new System.Diagnostics.EventLogInstaller();
		//
		//StartControlSyncProcessInstaller
		//
		this.StartControlSyncProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalService;
		this.StartControlSyncProcessInstaller.Password = null;
		this.StartControlSyncProcessInstaller.Username = null;
		//
		//StartControlSyncInstaller
		//
		this.StartControlSyncInstaller.Description = "Controllo Start Sincronizzatore";
		this.StartControlSyncInstaller.DisplayName = "StartControlSync";
		this.StartControlSyncInstaller.ServiceName = "StarControlSync";
		this.StartControlSyncInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
		//
		//StartControlSyncEventLogInstaller
		//
		this.StartControlSyncEventLogInstaller.Source = "StartControlSync";
		this.StartControlSyncEventLogInstaller.Log = "StartControlSyncLog";
		//
		//ProjectInstaller
		//
		this.Installers.AddRange(new System.Configuration.Install.Installer[] {
			this.StartControlSyncProcessInstaller,
			this.StartControlSyncInstaller,
			this.StartControlSyncEventLogInstaller
		});
	}
	internal virtual System.ServiceProcess.ServiceInstaller StartControlSyncInstaller {
		get { return _StartControlSyncInstaller; }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		set { _StartControlSyncInstaller = value; }
	}
	internal virtual System.ServiceProcess.ServiceProcessInstaller StartControlSyncProcessInstaller {
		get { return _StartControlSyncProcessInstaller; }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		set { _StartControlSyncProcessInstaller = value; }
	}
	
}
}
