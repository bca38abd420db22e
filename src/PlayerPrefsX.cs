/*
 * Stores arrays and vectors in PlayerPrefs as single strings. Numbers and bools are joined with
 * '|' and split back on read. Strings use a chosen separator that defaults to a newline, and
 * vectors reuse the float array pair. Setters return false for an empty array or when
 * PlayerPrefs.SetString throws. Getters return an empty array for a missing key, or, in the
 * overloads that take them, an array of defaultSize filled with defaultValue.
 */
using UnityEngine;
using System.Text;
using System;

public static class PlayerPrefsX {
  public static bool SetVector3(string key, Vector3 vector) {
    return (SetFloatArray(key, new float[] { vector.x, vector.y, vector.z }));
  }

  public static Vector3 GetVector3(string key) {
    float[] floatArray = GetFloatArray(key);
    // A missing key yields an empty array, so this returns Vector3.zero.
    if (floatArray.Length < 3)
      return Vector3.zero;
    return (new Vector3(floatArray[0], floatArray[1], floatArray[2]));
  }

  public static bool SetVector2(string key, Vector3 vector) {
    return (SetFloatArray(key, new float[] { vector.x, vector.y }));
  }

  public static Vector3 GetVector2(string key, Vector3 defaultVec) {
    float[] floatArray = GetFloatArray(key);
    if (floatArray.Length < 2)
      return defaultVec;
    // Only x and y are stored, so z is 1 on read; defaultVec is returned whole when fewer than two
    // values exist.
    return (new Vector3(floatArray[0], floatArray[1], 1));
  }

  public static bool SetBoolArray(string key, params bool[] boolArray) {
    if (boolArray.Length == 0)
      return false;
    var s = new StringBuilder();
    // Every element but the last gets a trailing '|', so true, false becomes "True|False".
    for (int i = 0; i < (boolArray.Length - 1); ++i) {
      s.Append(boolArray[i]).Append("|");
    }
    s.Append(boolArray[boolArray.Length - 1]);

    try {
      PlayerPrefs.SetString(key, s.ToString());
    } catch (Exception) {
      return false;
    }

    return true;
  }

  public static bool[] GetBoolArray(string key) {
    // Split always gives at least one element, so a stored key returns at least one value.
    if (PlayerPrefs.HasKey(key)) {
      var stringArray = PlayerPrefs.GetString(key).Split('|');
      var boolArray = new bool[stringArray.Length];
      for (int i = 0; i < stringArray.Length; ++i) {
        // Convert.ToBoolean accepts the "True" and "False" text that StringBuilder wrote.
        boolArray[i] = Convert.ToBoolean(stringArray[i]);
      }
      return boolArray;
    }
    return new bool[0];
  }

  public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize) {
    if (PlayerPrefs.HasKey(key)) {
      return (GetBoolArray(key));
    }
    var boolArray = new bool[defaultSize];
    for (int i = 0; i < defaultSize; ++i) {
      boolArray[i] = defaultValue;
    }
    return boolArray;
  }

  public static bool SetIntArray(string key, params int[] intArray) {
    if (intArray.Length == 0)
      return false;
    var s = new StringBuilder();
    for (int i = 0; i < (intArray.Length - 1); ++i) {
      // For example, 3, 14, 7 is stored as "3|14|7", and GetIntArray reads it back as 3, 14, 7.
      s.Append(intArray[i]).Append("|");
    }
    s.Append(intArray[intArray.Length - 1]);

    try {
      PlayerPrefs.SetString(key, s.ToString());
    } catch (Exception) {
      return false;
    }

    return true;
  }

  public static int[] GetIntArray(string key) {
    if (PlayerPrefs.HasKey(key)) {
      var stringArray = PlayerPrefs.GetString(key).Split('|');
      var intArray = new int[stringArray.Length];
      for (int i = 0; i < stringArray.Length; ++i) {
        intArray[i] = Convert.ToInt32(stringArray[i]);
      }
      return intArray;
    }
    return new int[0];
  }

  public static int[] GetIntArray(string key, int defaultValue, int defaultSize) {
    // The defaults apply only when the key is missing; a stored array is returned as is, whatever
    // its length.
    if (PlayerPrefs.HasKey(key)) {
      return (GetIntArray(key));
    }
    var intArray = new int[defaultSize];
    for (int i = 0; i < defaultSize; ++i) {
      intArray[i] = defaultValue;
    }
    return intArray;
  }

  public static bool SetFloatArray(string key, params float[] floatArray) {
    if (floatArray.Length == 0)
      return false;
    var s = new StringBuilder();
    for (int i = 0; i < (floatArray.Length - 1); ++i) {
      // Floats are written and parsed in the current culture's format on both sides.
      s.Append(floatArray[i]).Append("|");
    }
    s.Append(floatArray[floatArray.Length - 1]);

    try {
      PlayerPrefs.SetString(key, s.ToString());
    } catch (Exception) {
      return false;
    }

    return true;
  }

  public static float[] GetFloatArray(string key) {
    if (PlayerPrefs.HasKey(key)) {
      var stringArray = PlayerPrefs.GetString(key).Split('|');
      var floatArray = new float[stringArray.Length];
      for (int i = 0; i < stringArray.Length; ++i) {
        floatArray[i] = Convert.ToSingle(stringArray[i]);
      }
      return floatArray;
    }
    return new float[0];
  }

  public static float[] GetFloatArray(string key, float defaultValue, int defaultSize) {
    if (PlayerPrefs.HasKey(key)) {
      return (GetFloatArray(key));
    }
    var floatArray = new float[defaultSize];
    for (int i = 0; i < defaultSize; ++i) {
      floatArray[i] = defaultValue;
    }
    return floatArray;
  }

  public static bool SetStringArray(string key, char separator, params string[] stringArray) {
    if (stringArray.Length == 0)
      return false;

    try {
      // A string that contains the separator splits into extra elements on read; for example,
      // "a|b" saved with '|' comes back as "a" and "b".
      PlayerPrefs.SetString(key, string.Join(separator.ToString(), stringArray));
    } catch (Exception) {
      return false;
    }

    return true;
  }

  // use this with GetStringArray(key) or String.Split();
  public static bool SetStringArray(string key, params string[] stringArray) {
    if (!SetStringArray(key, '\n', stringArray))
      return false;
    else
      return true;
  }

  public static string[] GetStringArray(string key, char separator) {
    if (PlayerPrefs.HasKey(key)) {
      return (PlayerPrefs.GetString(key).Split(separator));
    }
    return new string[0];
  }

  public static string[] GetStringArray(string key) {
    if (PlayerPrefs.HasKey(key)) {
      return (PlayerPrefs.GetString(key).Split('\n'));
    }
    return new string[0];
  }

  public static string[] GetStringArray(string key, char separator, string defaultValue, int defaultSize) {
    if (PlayerPrefs.HasKey(key)) {
      return (PlayerPrefs.GetString(key).Split(separator));
    }

    var stringArray = new string[defaultSize];
    for (int i = 0; i < defaultSize; ++i) {
      stringArray[i] = defaultValue;
    }
    return stringArray;
  }

  public static string[] GetStringArray(string key, string defaultValue, int defaultSize) {
    // Falls back to the newline separator, matching the two-argument setter.
    return GetStringArray(key, '\n', defaultValue, defaultSize);
  }
}
