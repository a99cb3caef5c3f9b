public class UI2DSprite : UIBasicSprite {}
