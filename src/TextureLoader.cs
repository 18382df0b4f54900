using UnityEngine;

/// Loads hero artwork textures from the resources folder.
public class TextureLoader
{
    private static TextureLoader instance;

    public static TextureLoader GetInstance()
    {
        if (instance == null)
        {
            instance = new TextureLoader();
        }
        return instance;
    }

    public Texture LoadArt(string artName)
    {
        return Resources.Load<Texture>(artName);
    }
}
