/*
 * Gives each subclass T one shared instance. When none is set, Instance finds it on a
 * GameController-tagged object, and Awake keeps the first copy and destroys any other T component.
 */
using UnityEngine;
using System;

public abstract class SingletonMonoBehaviourFast<T> : MonoBehaviour where T : SingletonMonoBehaviourFast<T> {

  protected static readonly string[] findTags = { "GameController" };

  protected static T instance;

  public static T Instance {
    get {
      // Unity's null check also treats a destroyed component as null, so the lookup runs again in
      // that case.
      if (instance == null) {
        var t = typeof(T);

        foreach (var tag in findTags) {
          var objs = GameObject.FindGameObjectsWithTag(tag);
          foreach (var obj in objs) {
            instance = (T)obj.GetComponent(t);
            if (instance != null) {
              return instance;
            }
          }
        }
        Debug.LogWarning(String.Format("{0} is not found", t.Name));
      }

      return instance;
    }
  }

  protected virtual void Awake() {
    CheckInstance();
  }

  protected bool CheckInstance() {
    if (instance == null) {
      instance = (T)this;
      return true;
    } else if (Instance == this) {
      return true;
    }
    // Removes only this component, not its GameObject.
    Destroy(this);
    return false;
  }
}
