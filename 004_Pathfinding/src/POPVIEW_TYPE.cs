/// <summary>
/// Pop view kind, numbered 0 to 4 in declaration order, from SureAndCancel to Dialog.
/// </summary>
public enum POPVIEW_TYPE
{
	SureAndCancel,
	Mask,
	FloatLabel,
	Message,
	Dialog
}
