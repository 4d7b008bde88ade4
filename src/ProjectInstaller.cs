/*
 * Exposed to install tools by RunInstaller; the constructor adds the designer-configured service,
 * account and event-log installers.
 */
using System.Configuration.Install;
namespace StartControlSync
{
[System.ComponentModel.RunInstaller(true)]
public partial class ProjectInstaller : Installer
{
	public ProjectInstaller()
	{
		// Fills the Installers collection; without this call nothing gets installed.
		InitializeComponent();
	}
}
}
