/*
 * Keeps word lists for each voice, and Awake joins nouns, adjectives, verbs, prepositions and
 * sounds, in that order, into one allWords array. Lookups compare against wordName without regard
 * to case and stop at the first match. They return the match's index in allWords or -1, or the
 * word itself or blank when nothing matches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CatchPhraseBank : MonoBehaviour
{
	private void Awake()
	{
		for (int i = 0; i < this.voices.Length; i++)
		{
			List<CatchPhraseWord> list = new List<CatchPhraseWord>();
			list.AddRange(this.voices[i].noun);
			list.AddRange(this.voices[i].adjectives);
			list.AddRange(this.voices[i].verbs);
			list.AddRange(this.voices[i].prepositions);
			list.AddRange(this.voices[i].sounds);
			this.voices[i].allWords = list.ToArray();
		}
	}

	public int GetIDFromWord(int voiceID, string word)
	{
		int result = -1;
		for (int i = 0; i < this.voices[voiceID].allWords.Length; i++)
		{
			if (this.voices[voiceID].allWords[i].wordName().ToUpper() == word.ToUpper())
			{
				result = i;
				break;
			}
		}
		return result;
	}

	public CatchPhraseWord GetCatchphraseFromWord(int voiceID, string word)
	{
		CatchPhraseWord catchPhraseWord = null;
		for (int i = 0; i < this.voices[voiceID].allWords.Length; i++)
		{
			if (this.voices[voiceID].allWords[i].wordName().ToUpper() == word.ToUpper())
			{
				catchPhraseWord = this.voices[voiceID].allWords[i];
				break;
			}
		}
		if (catchPhraseWord == null)
		{
			return this.blank;
		}
		return catchPhraseWord;
	}

	/// <summary>
	/// These static fields hold a single selection shared by every instance: three phrase words, a
	/// voice index and a pitch.
	/// </summary>
	public static CatchPhraseWord[] currentPhrases = new CatchPhraseWord[3];

	public static int currentVoice = 0;

	public static float currentPitch = 1f;

	public CatchPhraseWord blank;

	public CatchPhraseVoice[] voices;
}
