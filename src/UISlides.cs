//The slides under the name that UIClickMiniSlider finds
[System.SerializableAttribute()]
public class UISlides : UIChangeLevel
{
}
