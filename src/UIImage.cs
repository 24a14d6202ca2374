/*
 * Wraps the Image on the same GameObject, fetched in Start, and forwards color, override sprite
 * and native-size changes to it.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(RectTransform))]
public class UIImage : MonoBehaviour  {
    private Image _image;
#region Properties
    public Image image => _image;
#endregion

#region Editor Values
    Sprite sprite;
#endregion

#region UnitMonoBehaviour

    void Start() 
    {
        // The setters below need Start to have run first, since _image is null until then.
        _image = GetComponent<Image>();
    }
#endregion

    public virtual void SetColor(Color color) 
    {
        _image.color = color;
    }

    public virtual void SetSprit(Sprite sp) 
    {
        _image.overrideSprite = sp;
    }

    public virtual void ResetSize() 
    {
        _image.SetNativeSize();
    }
}
