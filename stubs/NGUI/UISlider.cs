// Stand-in for the NGUI widget library: UISlider, a progress bar the player can drag.
public class UISlider : UIProgressBar
{
}
