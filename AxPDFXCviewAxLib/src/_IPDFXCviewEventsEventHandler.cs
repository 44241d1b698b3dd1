/*
 * Declares the handler signature for the view wrapper's OnEvent event.
 */
namespace AxPDFXCviewAxLib
{
	public delegate void _IPDFXCviewEvents_OnEventEventHandler(object sender, _IPDFXCviewEvents_OnEventEvent e);
}
