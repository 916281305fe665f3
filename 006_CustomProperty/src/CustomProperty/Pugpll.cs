using System.Runtime.CompilerServices;

internal interface ITypedReader<T0> : IFlushable, IValueReader
{
	[SpecialName]
	T0 Current();
}
