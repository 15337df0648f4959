// Stand-in for the NGUI widget library: UIDrawCall, the render queue a widget is drawn in.
public class UIDrawCall
{
	/// <summary>
	/// Place in the draw order of all panels, counted from the first transparent queue (3000).
	/// </summary>
	public int renderQueue;

	public int finalRenderQueue { get { return 3000 + renderQueue; } }
}
