using UnityEngine;

/// <summary>
/// Scrolls the texture of material slot indexValue. Front scrolls V; otherwise it scrolls U.
/// </summary>
public class ArrowPanelAnimation : MonoBehaviour
{
    public bool ToLeft;
    public bool StartAnimation = true;
    public float AnimationSpeed = 1f;

    //material fields are being used for uvmap. in this exemple, we have to indexValue = 0...
    public bool backward;
    public bool front;
    public float offset;
    public int indexValue;

    void FixedUpdate()
    {
        // Offset is rebuilt from elapsed time every step. With AnimationSpeed 0.5, at 4 seconds
        // the offset is 2.
        offset = Time.time * AnimationSpeed;
        if (front)
        {
            if (backward)
            {
                offset = offset * -1;
            }
            renderer.materials[indexValue].mainTextureOffset = new Vector2(renderer.materials[indexValue].mainTextureOffset.x,
                   offset);
            if (offset >= 10 || offset <= -10)
                offset = 0;
        }
        else
        {
            // ToLeft and backward flip the sign, reversing the scroll direction.
            if (ToLeft)
            {
                offset = offset * -1;//toleft converts the value to negative if its in forward direction.
            }
            renderer.materials[indexValue].mainTextureOffset = new Vector2(offset,
                   renderer.materials[indexValue].mainTextureOffset.y);
            if (offset >= 10 || offset <= -10)
                offset = 0;
        }
    }
}
