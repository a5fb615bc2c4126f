/*
 * Base type for detection info, exposing only a read-write Name string.
 */
namespace JustMockDemos.O_MockByExample {
    public interface IDetectionInfoBase {
        string Name { get; set; }
    }
}
