// Stand-in for the NGUI widget library: UIScrollBar, the slider showing a scroll view's position.
public class UIScrollBar : UISlider
{
}
