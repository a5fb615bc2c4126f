/*
 * Holds a read-write IList of install packages, which starts the chain down to installer details.
 */
using System.Collections.Generic;

namespace JustMockDemos.O_MockByExample
{
    public interface IInstallInfo
    {
        IList<IInstallPackage> InstallPackages { get; set; }
    }
}
