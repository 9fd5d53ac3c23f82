/*
 * At start, rescales an object's local X scale and X position by the screen's aspect ratio
 * relative to 800 by 480, each switchable.
 */
using UnityEngine;

public class MultiResGameObject : MonoBehaviour
{
  public bool MultiresPosition = true;
  public bool MultiresScale = true;
  
  void Start () {
    float width = Screen.width;
    float height = Screen.height;
    
    float mainX = this.transform.localScale.x;
    
    // On 1280x720 a scale of 1 becomes 0.6 × 1.778 ≈ 1.07, while on 800x480 it stays 1.
    float newX = ((mainX * 480f) / 800f) * (width / height);
    
    if(MultiresScale)
    {
     transform.localScale = new Vector3(newX, transform.localScale.y, transform.localScale.z);

   }
    
    if(MultiresPosition)
    {
      float newXpos = (transform.localPosition.x * 480f) / 800f * width / height;
      transform.localPosition = new Vector3(newXpos, transform.localPosition.y, transform.localPosition.z);
    }
  }
}
