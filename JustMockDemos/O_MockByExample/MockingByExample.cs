/*
 * Builds a nested mock graph by hand with Mock.Create and Mock.Arrange: an install info listing
 * two packages, each package returning an installer, and each installer returning its name and a
 * blocking condition with its own name. Mocks are created from the innermost level outward,
 * because each arrangement returns an object that must already exist.
 */
using System.Collections.Generic;
using NUnit.Framework;
using Telerik.JustMock;

namespace JustMockDemos.O_MockByExample
{
    [TestFixture]
    public class MockingByExample
    {
        [Test]
        public void ShouldCreateMocksTheOldWay()
        {
            // blocking conditions
            var blockingCondition1 = Mock.Create<IDetectionInfoBase>();
            Mock.Arrange(() => blockingCondition1.Name).Returns("foo");

            // installer 1
            var installer1 = Mock.Create<IInstallerInfo>();
            Mock.Arrange(() => installer1.BlockingCondition).Returns(blockingCondition1);
            Mock.Arrange(() => installer1.Name).Returns("blocked1");

            // package 1
            var package1 = Mock.Create<IInstallPackage>();
            Mock.Arrange(() => package1.Installer).Returns(installer1);

            // blocking conditions
            var blockingCondition2 = Mock.Create<IDetectionInfoBase>();
            Mock.Arrange(() => blockingCondition2.Name).Returns("bar");

            // installer 2
            var installer2 = Mock.Create<IInstallerInfo>();
            Mock.Arrange(() => installer2.BlockingCondition).Returns(blockingCondition2);
            Mock.Arrange(() => installer2.Name).Returns("blocked2");

            // package 2
            var package2 = Mock.Create<IInstallPackage>();
            Mock.Arrange(() => package2.Installer).Returns(installer2);

            // package
            var installInfo = Mock.Create<IInstallInfo>();
            // The returned list keeps package1 before package2, and each read of InstallPackages
            // returns this same list instance.
            Mock.Arrange(() => installInfo.InstallPackages)
                .Returns(new List<IInstallPackage> { package1, package2 });
        }
    }
}
