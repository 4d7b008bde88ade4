namespace StartControlSync.My {
/// <summary>
/// My.MyProject of Visual Basic: the Computer that OnStart reads the SCS registry values through.
/// </summary>
internal static class MyProject
{
	private static readonly Microsoft.VisualBasic.Devices.ServerComputer _Computer = new Microsoft.VisualBasic.Devices.ServerComputer();

	internal static Microsoft.VisualBasic.Devices.ServerComputer Computer {
		get { return _Computer; }
	}
}
}
