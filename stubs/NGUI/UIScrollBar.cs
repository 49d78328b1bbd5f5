// Stand-in for the NGUI toolkit: UIScrollBar, a slider showing a scroll position.
public class UIScrollBar : UISlider { }
