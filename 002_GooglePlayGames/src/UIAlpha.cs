/// <summary>
/// A view whose transparency can be set, 0 (invisible) to 1 (opaque).
/// </summary>
public interface UIAlpha {

	float alpha { get; set; }
}
