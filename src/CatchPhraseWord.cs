using System;

[Serializable]
public class CatchPhraseWord
{
	public string wordName()
	{
		return this.word;
	}

	public string word;
}
