// Stand-in of SharpSerializer's Property (Polenter.Serialization.Core): the type alone, which the
// serializer interfaces in src/ name.
namespace Polenter.Serialization.Core {
	public class Property {
	}
}
