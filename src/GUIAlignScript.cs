/*
 * Scales the object so that its y scale follows the screen's width-to-height ratio; at 16:9 the y
 * scale becomes 0.1*1.78, about 0.178.
 */
using UnityEngine;
[System.Serializable]
public class GUIAlignScript : MonoBehaviour {

    public Vector2 scaleOnRatio1 = new Vector2(0.1f, 0.1f);

    private Transform myTrans;
    private float widthHeightRatio;

    public void Start()
    {
        myTrans = transform;
        SetScale();
    }

    public void SetScale()
    {

        widthHeightRatio = (float) Screen.width / Screen.height;

        myTrans.localScale = new Vector3(scaleOnRatio1.x, widthHeightRatio * scaleOnRatio1.y, 1);
    }

    public void Main()
    {
    }
}
