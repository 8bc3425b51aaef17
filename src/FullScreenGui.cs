/*
 * On each enable, stretches this object's GUITexture pixelInset from the bottom-left corner to the
 * current Screen width and height.
 */
using UnityEngine;

public class FullScreenGui : MonoBehaviour {
    GUITexture mgui_image;
    float GUIPageWidth = 1280;
    float GUIPageHeight = 800;

    void OnEnable() {
        mgui_image = gameObject.GetComponent<GUITexture>();

        GuiTextureSizer(mgui_image);
    }

    void OnDisable() {
    }

    void GuiTextureSizer(GUITexture guiTexture) {
        guiTexture.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
    }
}
