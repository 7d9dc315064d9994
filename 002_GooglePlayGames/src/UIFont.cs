/*
 * Describes a grid-atlas font of xCount by yCount cells whose character codes start at offset.
 * Each cell has the default kerning unless perCharacterKerning overrides it. Fill writes one
 * symbolKernings entry per cell, in cell order. The symbols property turns that list into a map
 * from character code to cell index and kerning, and caches it until ResetFontCache runs. Fill
 * does not clear the cache, so ResetFontCache has to follow it.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIFont: MonoBehaviour
{
  #region Members

  public int offset = 0;
  public Dictionary<int, Kerning> symbols
  {
    get
    {
      if (symbolsCache == null)
      {
        symbolsCache = new Dictionary<int, Kerning>();
        for (int i = 0; i < symbolKernings.Count; i++)
        {
          var c = symbolKernings[i];
          // Dictionary.Add throws if two entries share a character code.
          symbolsCache.Add(c.character, new Kerning(i, c.kerning));
        }
      }

      return symbolsCache;
    }
  }

  public int xCount = 16;
  public int yCount = 16;
  public float kerning = 1.0f;

  public List<CharacterKerning> perCharacterKerning;

  public float GetKerning(int character)
  {
    foreach (var each in perCharacterKerning)
    {
      // The override's code minus offset is compared, so the argument is a cell index, not a
      // character code. With offset 32, an override for 65 matches GetKerning(33).
      if (each.character - offset == character)
      {
        return each.kerning;
      }
    }

    return kerning;
  }

  [ContextMenu("Reset font cache")]
  public void ResetFontCache()
  {
    symbolsCache = null;
  }

  public void Fill()
  {
    symbolKernings = new List<CharacterKerning>();
    // A 16x16 grid gives 256 cells, with codes offset to offset+255.
    int size = xCount * yCount;
    for (int i = 0; i < size; i++)
    {
      var c = i + offset;
      var cKerning = new CharacterKerning(c, kerning);

      // Every matching override is applied in turn, so the last one for a code wins.
      foreach (var each in perCharacterKerning)
      {
        if (each.character == c)
        {
          cKerning.kerning = each.kerning;
        }
      }

      symbolKernings.Add(cKerning);
    }
  }

  public List<CharacterKerning> symbolKernings;

  /// <summary>
  /// Null means the map is rebuilt on the next read of symbols.
  /// </summary>
  Dictionary<int, Kerning> symbolsCache = null; 

  [System.Serializable]
  public class CharacterKerning
  {
    public CharacterKerning(int character, float kerning)
    {
      this.character = character;
      this.kerning = kerning;
    }

    public int character;
    public float kerning;
  }

  public class Kerning
  {
    public Kerning(int index, float kerning)
    {
      this.index = index;
      this.kerning = kerning;
    }

    public int index;
    public float kerning;
  }
  #endregion
}
