/*
 * Tints the components on its object once, in Start, with one of the shared GameConfig colours
 * chosen by its flags. The flags are tested in a fixed order (main, then button, then brighter,
 * then darker), and the first one that is set wins. Because isMain starts true, an object takes
 * another colour only when isMain is cleared in the inspector. For each colour the same Image,
 * Text, SpriteRenderer and ParticleSystem checks run, so an object that has several of these
 * components gets all of them tinted.
 */
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;

public class ColorConfig : MonoBehaviour {

    public bool isButton;
    public bool isBrighter;
    public bool isDarker;
    public bool isMain = true;

    void Start () {
        if(isMain){
            if(GetComponent<Image>() != null){
                GetComponent<Image>().color = GameConfig.mainColor;
            }
            if(GetComponent<Text>() != null){
                GetComponent<Text>().color = GameConfig.mainColor;
            }
            if(GetComponent<SpriteRenderer>() != null){
                GetComponent<SpriteRenderer>().color = GameConfig.mainColor;
            }
            if(GetComponent<ParticleSystem>() != null){
                var main = GetComponent<ParticleSystem>().main;
                // Particles start with a random colour between the chosen colour and white, not
                // with one fixed colour; the brighter and darker branches below do the same.
                main.startColor = new ParticleSystem.MinMaxGradient(GameConfig.mainColor, Color.white);
            }

        }else
        if(isButton){
            // In the button case only a SpriteRenderer is tinted.
            GetComponent<SpriteRenderer>().color = GameConfig.buttonColor;
        }else
        if(isBrighter){
            if(GetComponent<Image>() != null){
                GetComponent<Image>().color = GameConfig.brighterColor;
            }
            if(GetComponent<Text>() != null){
                GetComponent<Text>().color = GameConfig.brighterColor;
            }
            if(GetComponent<SpriteRenderer>() != null){
                GetComponent<SpriteRenderer>().color = GameConfig.brighterColor;
            }
            if(GetComponent<ParticleSystem>() != null){
                var main = GetComponent<ParticleSystem>().main;
                main.startColor = new ParticleSystem.MinMaxGradient(GameConfig.brighterColor, Color.white);
            }
        }else
        if(isDarker){
            if(GetComponent<Image>() != null){
                GetComponent<Image>().color = GameConfig.darkerColor;
            }
            if(GetComponent<Text>() != null){
                GetComponent<Text>().color = GameConfig.darkerColor;
            }
            if(GetComponent<SpriteRenderer>() != null){
                GetComponent<SpriteRenderer>().color = GameConfig.darkerColor;
            }
            if(GetComponent<ParticleSystem>() != null){
                var main = GetComponent<ParticleSystem>().main;
                main.startColor = new ParticleSystem.MinMaxGradient(GameConfig.darkerColor, Color.white);
            }
        }
	}
}
