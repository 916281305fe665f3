internal interface IResource {
	bool IsActive();

	object Value();

	void Release();
}
internal interface IValueHolder<T> : IResource, IResettable {
	[System.Runtime.CompilerServices.SpecialName]
	new T Value();
}
internal interface IResourceSource {
	IResource GetResource();
}
internal interface IResettable {
	void Reset();
}
internal interface IWrapper<T> : IResourceSource {
	new IValueHolder<T> GetResource();
}
