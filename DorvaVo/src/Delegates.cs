namespace DorvaVo
{
	// Aufrufe aus dem Thread der seriellen Schnittstelle und der Timer in den UI-Thread
	public delegate void SetDoWithData(byte[] buffer);
	public delegate void TfaInitCallback();
	public delegate void DoPrintCallback();
	public delegate void UhrenstreifenErrorCallback();
}
