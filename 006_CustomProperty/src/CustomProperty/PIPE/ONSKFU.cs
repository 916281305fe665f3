internal interface IValueReader
{
	bool MoveNext();

	object Current();

	void Reset();
}
