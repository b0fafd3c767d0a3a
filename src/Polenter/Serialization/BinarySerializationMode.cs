/*
 * Names the two binary modes. SizeOptimized is 0, which makes it the enum's default value.
 */
namespace Polenter.Serialization
{
    public enum BinarySerializationMode
    {
        SizeOptimized = 0,
        Burst = 1
    }
}
