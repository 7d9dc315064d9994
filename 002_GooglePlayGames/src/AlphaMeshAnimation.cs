/*
 * Fades a set of meshes by rewriting every vertex color to white. The alpha comes from Utils.Lerp
 * between 1 and 0 as timer runs up to time, and every mesh restarts at full white each time the
 * component is enabled.
 */
using UnityEngine;

public class AlphaMeshAnimation : AObject
{
  private const int TICK = 2;
  public MeshFilter[] meshFilters;
  public float time = 0f;

  private Color[][] colorsArray;
  private float timer;

  private void Awake()
  {
    // Keeps one color array per mesh, sized to its vertex colors, so later updates reuse these
    // arrays.
    colorsArray = new Color[meshFilters.Length][];
    for (int i = 0; i < meshFilters.Length; i++)
    {
      colorsArray[i] = meshFilters[i].mesh.colors;
    }
  }

  private void OnEnable()
  {        
    UpdateColors(Color.white);
    timer = 0f;
  }
  
  private void FixedUpdate()
  {    
    if (GetTick(TICK) && timer < time)
    {
      Color color = Color.white;
      color.a = Utils.Lerp(1f, 0f, timer / time);
      UpdateColors(color);
      timer += TICK * Time.deltaTime;
    }
  }

  private void UpdateColors(Color color)
  {
    for (int i = 0; i < meshFilters.Length; i++)
    {
      Color[] colors = colorsArray[i];
      for (int j = 0; j < colors.Length; j++)
      {
        colors[j] = color;
      }
      // The array must be assigned back to the mesh before the new colors show.
      meshFilters[i].mesh.colors = colors;
    }
  }  
}
