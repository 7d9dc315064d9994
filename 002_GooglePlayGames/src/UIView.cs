/*
 * A UIElement that passes alpha and resizing to the MeshEditor on the same GameObject. It fetches
 * that editor once and caches it. The texture property reads or writes the main texture of the
 * renderer's material.
 */
using UnityEngine;

[RequireComponent(typeof(MeshEditor))]
public class UIView: UIElement, UIAlpha
{
  MeshEditor meshEditorPointer;

  protected MeshEditor meshEditor
  {
    get
    {
      if (meshEditorPointer == null)
      {
        meshEditorPointer = GetComponent<MeshEditor>();
      }
      return meshEditorPointer;
    }
  }

  public float alpha
  {
    get
    {
      return meshEditor.alpha;
    }

    set
    {
      meshEditor.alpha = value;
    }
  }

  public Texture texture
  {
    get
    {
      // Unity's overloaded equality makes this != null false for a destroyed object, so the getter
      // returns null and the setter does nothing.
      return (this != null && renderer != null && renderer.material != null) ? renderer.material.mainTexture : null;
    }
    set
    {
      if (this != null && renderer != null && renderer.material != null)
      {
        renderer.material.mainTexture = value;
      }
    }
  }

  public void Resize(Vector2 newSize)
  {
    // Goes through the editor's size setter, which reshapes the vertices in a
    // CircleProgressBarEditor.
    meshEditor.size = newSize;
  }
}
