// Stand-in for the Facebook Unity SDK's call result (FBResult): only Text and Error.
/// <summary>
/// The answer to an FB call: Text is the JSON reply, Error is null on success.
/// </summary>
public class FBResult {
	private string text;
	private string error;

	public FBResult(string text, string error) {
		this.text = text;
		this.error = error;
	}

	public string Text {
		get { return text; }
	}

	public string Error {
		get { return error; }
	}
}
