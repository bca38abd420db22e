/*
 * Resizes a framed panel, with the background inset inside the frame by fix.
 */
using UnityEngine;

public class BgValid : MonoBehaviour {

  [SerializeField]
  private UISprite frame;
  [SerializeField]
  private UISprite bg;
  [SerializeField]
  private int x;
  [SerializeField]
  private int y;
  [SerializeField]
  private int fix;

  public void setSize(int width, int height) {
    frame.SetDimensions(width, height);
    // For example, 200×100 with fix 10 gives the background 190×90.
    bg.SetDimensions(width - fix, height - fix);
  }
}
