/*
 * Each install package exposes a read-write Installer typed as IInstallerInfo, the next link in
 * the chain.
 */
namespace JustMockDemos.O_MockByExample {
    public interface IInstallPackage {
        IInstallerInfo Installer { get; set; }

    }
}
