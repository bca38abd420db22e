/*
 * Extension methods that change one or more components of a Transform's world position, local
 * position, euler rotation or local scale and leave the other components as they are. Vector3 is a
 * struct and the Transform properties return copies, so every method reads the vector into tmp,
 * edits it and assigns it back. Writing a component directly on the property would not compile.
 */
using UnityEngine;

public static class TransformExtension {

	public static void positionX(this Transform transform, float x) { Vector3 tmp = transform.position; tmp.x = x; transform.position = tmp; }
	public static void addPositionX(this Transform transform, float x) { Vector3 tmp = transform.position; tmp.x += x; transform.position = tmp; }

    public static void localPositionX(this Transform transform, float x) { Vector3 tmp = transform.localPosition; tmp.x = x; transform.localPosition = tmp; }
    public static void addLocalPositionX(this Transform transform, float x) { Vector3 tmp = transform.localPosition; tmp.x += x; transform.localPosition = tmp; }

	public static void positionY(this Transform transform, float y) { Vector3 tmp = transform.position; tmp.y = y; transform.position = tmp; }
	public static void addPositionY(this Transform transform, float y) { Vector3 tmp = transform.position; tmp.y += y; transform.position = tmp; }

    public static void localPositionY(this Transform transform, float y) { Vector3 tmp = transform.localPosition; tmp.y = y; transform.localPosition = tmp; }
    public static void addLocalPositionY(this Transform transform, float y) { Vector3 tmp = transform.localPosition; tmp.y += y; transform.localPosition = tmp; }

    /// <summary>
    /// Moves the fraction 10 * deltaTime of the remaining gap toward y on each call, so it must be
    /// called every frame to converge. At 60 fps that is about 0.17 of the gap, and Mathf.Lerp
    /// clamps t at 1, so a frame of 0.1 seconds or longer snaps straight to y.
    /// </summary>
    public static void localLerpMoveY(this Transform transform, float y) { Vector3 tmp = transform.localPosition; tmp.y = Mathf.Lerp(tmp.y,y,10 *Time.deltaTime); transform.localPosition = tmp; }


  	public static void positionXY(this Transform transform, float x, float y) { Vector3 tmp = transform.position; tmp.x = x; tmp.y = y; transform.position = tmp; }
  	/// <summary>
  	/// Only vc.x and vc.y are copied; vc.z is ignored and the current z is kept.
  	/// </summary>
  	public static void positionXY(this Transform transform, Vector3 vc) { Vector3 tmp = transform.position; tmp.x = vc.x; tmp.y = vc.y; transform.position = tmp; }

  	public static void addPositionXY(this Transform transform, float x, float y) { Vector3 tmp = transform.position; tmp.x += x; tmp.y += y; transform.position = tmp; }
  	public static void addPositionXY(this Transform transform, Vector3 vc) { Vector3 tmp = transform.position; tmp.x += vc.x; tmp.y += vc.y; transform.position = tmp; }

    public static void localPositionXY(this Transform transform, float x, float y) { Vector3 tmp = transform.localPosition; tmp.x = x; tmp.y = y; transform.localPosition = tmp; }
    public static void localPositionXY(this Transform transform, Vector3 vc) { Vector3 tmp = transform.localPosition; tmp.x = vc.x; tmp.y = vc.y; transform.localPosition = tmp; }

    public static void addLocalPositionXY(this Transform transform, float x, float y) { Vector3 tmp = transform.localPosition; tmp.x += x; tmp.y += y; transform.localPosition = tmp; }
    public static void addLocalPositionXY(this Transform transform, Vector3 vc) { Vector3 tmp = transform.localPosition; tmp.x += vc.x; tmp.y += vc.y; transform.localPosition = tmp; }

    public static void positionXYZ(this Transform transform, float x, float y, float z) { Vector3 tmp = transform.position; tmp.x = x; tmp.y = y; tmp.z = z; transform.position = tmp; }
    /// <summary>
    /// Copies all three components of vc, which gives the same result as assigning vc to position.
    /// </summary>
    public static void positionX_YZ(this Transform transform, Vector3 vc) { Vector3 tmp = transform.position; tmp.x = vc.x; tmp.y = vc.y; tmp.z = vc.z; transform.position = tmp; }

    public static void localPositionXYZ(this Transform transform, float x, float y, float z) { Vector3 tmp = transform.localPosition; tmp.x = x; tmp.y = y; tmp.z = z; transform.localPosition = tmp; }

	/// <summary>
	/// true sets the x euler angle to 180 and keeps y and z; false resets to Quaternion.identity,
	/// which clears rotation on every axis, not only x.
	/// </summary>
	public static void turnRotateX(this Transform transform, bool turn) { if (turn) { Vector3 tmp = transform.eulerAngles; tmp.x = 180; transform.eulerAngles = tmp; }else { transform.rotation = Quaternion.identity; } }
	public static void turnRotateY(this Transform transform, bool turn) { if (turn) { Vector3 tmp = transform.eulerAngles; tmp.y = 180; transform.eulerAngles = tmp; }else { transform.rotation = Quaternion.identity; } }

	/// <summary>
	/// The sign of localScale.x carries the facing: the magnitude is kept and only the sign is set,
	/// e.g. x = -2 with reverse false becomes 2, and with reverse true becomes -2.
	/// </summary>
	public static void setDirectionX(this Transform transform,bool reverse) { Vector3 tmp = transform.localScale; tmp.x = Mathf.Abs(tmp.x); if (reverse) { tmp.x = -tmp.x; } transform.localScale = tmp; }
	public static void setDirectionY(this Transform transform,bool reverse) { Vector3 tmp = transform.localScale; tmp.y = Mathf.Abs(tmp.y); if (reverse) { tmp.y = -tmp.y; } transform.localScale = tmp; }


	/// <summary>
	/// Sets x to scale with the current sign of x, and sets y to the absolute value of scale; e.g.
	/// x = -1 and scale 2 gives x = -2, y = 2. An x of exactly 0 takes the else branch and becomes
	/// -scale.
	/// </summary>
	public static void setScaleKeepDirectionX(this Transform transform,float scale) { 
		Vector3 tmp = transform.localScale; 
		if (tmp.x > 0) {
            tmp.x = scale; 
		} else {
            tmp.x = -scale; 
		} 
		tmp.y = Mathf.Abs(scale); 
		transform.localScale = tmp;
	}

	public static void setScaleX(this Transform transform, float scale) { Vector3 tmp = transform.localScale; tmp.x = scale; transform.localScale = tmp; }
	public static void setScaleY(this Transform transform, float scale) { Vector3 tmp = transform.localScale; tmp.y = scale; transform.localScale = tmp; }
	public static void setScaleZ(this Transform transform, float scale) { Vector3 tmp = transform.localScale; tmp.z = scale; transform.localScale = tmp; }

	public static void setScaleXY(this Transform transform, float scale) { Vector3 tmp = transform.localScale; tmp.x = scale; tmp.y = scale; transform.localScale = tmp; }	
	public static void setScaleXYZ(this Transform transform, float scale) { Vector3 tmp = transform.localScale; tmp.x = scale; tmp.y = scale; tmp.z = scale; transform.localScale = tmp; }	

	/// <summary>
	/// Adds the amount to x and y rather than multiplying, and leaves z untouched: (1,1,1) with 0.5
	/// becomes (1.5,1.5,1).
	/// </summary>
	public static void ScaleUP(this Transform transform,float scale) { Vector3 tmp = transform.localScale; tmp.x += scale; tmp.y += scale; transform.localScale = tmp; }
    public static void ScaleDown(this Transform transform,float scale) { Vector3 tmp = transform.localScale; tmp.x -= scale; tmp.y -= scale; transform.localScale = tmp; }

}
