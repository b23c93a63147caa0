/*
 * Carries one choice's text, its rhyme group and its damage numbers, and compares two words by
 * rhyme group.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace IXMENIX
{
	public class Word
	{
	    public int prob;
	    public int rhymeGroup;
	    public string wordName;
	    public int rawDamage;

	    public int ashDamage;
	    public int rykerDamage;
	    public int rayDamage;
	    public int deanDamage;
	    public bool goodBad;

	    public Word(string name, int rhyme, int ash, int ryker, int ray, int dean, bool back, int health)
	    {
	        wordName = name;
	        rhymeGroup = rhyme;
	        ashDamage = ash;
	        rykerDamage = ryker;
	        rayDamage = ray;
	        deanDamage = dean;
	    }

	    /// <summary>
	    /// Copies the one damage value into rawDamage and into all four per-enemy fields.
	    /// </summary>
	    public Word(string name, int rhyme, int damage)
	    {
	        wordName = name;
	        rhymeGroup = rhyme;
	        rawDamage = damage;
	        ashDamage = damage;
	        rykerDamage = damage;
	        rayDamage = damage;
	        deanDamage = damage;
	        goodBad = false;
	    }

	    public Word(string name, int rhyme, int ash, int ryker, int ray, int dean)
	        : this(name, rhyme, ash, ryker, ray, dean, false, 0)
	    {
	    }

	    /// <summary>
	    /// True whenever the groups are equal, including two group -1 words; a null argument throws
	    /// NullReferenceException.
	    /// </summary>
	    public static bool rhymes(Word word1, Word word2)
	    {
	        return word1.rhymeGroup == word2.rhymeGroup;
	    }
	}
}
