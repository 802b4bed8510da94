using System;

/// <summary>
/// One voice's words by kind; allWords is filled by CatchPhraseBank.
/// </summary>
[Serializable]
public class CatchPhraseVoice
{
	public CatchPhraseWord[] noun;

	public CatchPhraseWord[] adjectives;

	public CatchPhraseWord[] verbs;

	public CatchPhraseWord[] prepositions;

	public CatchPhraseWord[] sounds;

	public CatchPhraseWord[] allWords;
}
