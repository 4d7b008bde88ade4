using System.Linq;
using System.Diagnostics;
using Microsoft.VisualBasic.CompilerServices;

namespace StartControlSync {
/// <summary>
/// Codice generato dal Progettazione componenti
/// </summary>
[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
internal class StartControlSync : System.ServiceProcess.ServiceBase
{
	// Required by the Component Designer
	private System.ComponentModel.IContainer components;

	private System.Diagnostics.EventLog eventLog;
	public StartControlSync()
	{

		//This call is required by the Component Designer.
		InitializeComponent();

		eventLog = new System.Diagnostics.EventLog();
		if (!System.Diagnostics.EventLog.SourceExists("StartControlSync")) {
			System.Diagnostics.EventLog.CreateEventSource("StartControlSync", "StartControlSyncLog");
		}
		eventLog.Source = "StartControlSync";
		eventLog.Log = "StartControlSyncLog";

	}
	
	protected override void OnStart(string[] args)
	{
		if (System.Environment.Is64BitOperatingSystem) {
			strProcess = My.MyProject.Computer.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\WOW6432Node\\SCS", "PROCESS", null).ToString();
			strProgram = My.MyProject.Computer.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\WOW6432Node\\SCS", "PROGRAM", null).ToString();
			dTimer = Conversions.ToDecimal(My.MyProject.Computer.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\WOW6432Node\\SCS", "TIMER", null).ToString());
			eventLog.WriteEntry("StartControlSync In Start 64 " + strProcess + " - " + strProgram + " -  " + Conversions.ToString(dTimer));
		} else {
			strProcess = My.MyProject.Computer.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\SCS", "PROCESS", null).ToString();
			strProgram = My.MyProject.Computer.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\SCS", "PROGRAM", null).ToString();
			dTimer = Conversions.ToDecimal(My.MyProject.Computer.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\SCS", "TIMER", null).ToString());
			eventLog.WriteEntry("StartControlSync In Start 32 " + strProcess + " - " + strProgram + " -  " + Conversions.ToString(dTimer));
		}
		TimerSync = new System.Timers.Timer();
		TimerSync.Interval = System.Convert.ToDouble(dTimer * 1000m);
		TimerSync.Elapsed += OnTimer;
		TimerSync.Start();
	}

	protected override void OnStop()
	{
		TimerSync.Stop();
		eventLog.WriteEntry("StartControlSync In Stop.");
	}
	protected override void OnContinue()
	{
		eventLog.WriteEntry("StartControlSync Running.");
	}
	public System.Timers.Timer TimerSync;
	private int eventId;
	private string strProcess;
	private string strProgram;
	private decimal dTimer;

	private void OnTimer(object sender, System.Timers.ElapsedEventArgs e)
	{
		System.Diagnostics.Process[] p = System.Diagnostics.Process.GetProcessesByName(strProcess);
		if (p.Count() > 0) {
			eventLog.WriteEntry("Process " + strProcess + " Running", EventLogEntryType.Information, eventId);
			eventId = (eventId + 1) % (ushort.MaxValue + 1);
		} else {
			eventLog.WriteEntry("Process " + strProcess + " Not Running", EventLogEntryType.Information, eventId);
			System.Diagnostics.Process.Start(strProgram)?.Dispose();
			eventId = (eventId + 1) % (ushort.MaxValue + 1);
		}
		foreach (System.Diagnostics.Process process in p) {
			process.Dispose();
		}
	}
	
	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	[global::System.Diagnostics.DebuggerNonUserCode()]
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
	/// Il punto di ingresso principale dell'applicazione.
	/// </summary>
	[global::System.MTAThread()]
	[global::System.Diagnostics.DebuggerNonUserCode()]
	public static void Main()
	{
		System.ServiceProcess.ServiceBase[] ServicesToRun;
		ServicesToRun = new System.ServiceProcess.ServiceBase[] { new StartControlSync() };
		System.ServiceProcess.ServiceBase.Run(ServicesToRun);
	}

	// NOTA: la procedura che segue è richiesta dalla Progettazione componenti
	// Può essere modificata in Progettazione componenti. 
	// Non modificarla nell'editor del codice.
	[global::System.Diagnostics.DebuggerStepThrough()]
	private void InitializeComponent()
	{
		this.ServiceName = "StartControlSync";
		this.CanPauseAndContinue = true;
	}
}
}
