/*
 * Installer info carries a Name and a BlockingCondition typed as IDetectionInfoBase, the end of
 * the chain.
 */
namespace JustMockDemos.O_MockByExample
{
    public interface IInstallerInfo
    {
        string Name { get; set; }
        IDetectionInfoBase BlockingCondition { get; set; }
    }
}
