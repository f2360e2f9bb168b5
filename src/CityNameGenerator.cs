using UnityEngine;

/// <summary>
/// Makes up the name of a newly found trade city from two or three syllables, drawn with
/// UnityEngine.Random so a seeded run gives the same names.
/// </summary>
public static class CityNameGenerator
{

    public static string[] firstSyllables = new string[] { "ka", "mar", "tu", "sel", "ba", "or", "zan", "ve", "ith", "lo", "qu", "dra" };
    public static string[] middleSyllables = new string[] { "ra", "li", "en", "do", "sa", "mi", "ku", "ther" };
    public static string[] lastSyllables = new string[] { "dar", "mos", "ia", "por", "heim", "stan", "kar", "lune", "gard", "os" };

    public static string CreateNewName()
    {
        string cityName = firstSyllables[Random.Range(0, firstSyllables.Length)];
        // Half the names get a middle syllable.
        if (Random.Range(0, 2) == 1)
        {
            cityName += middleSyllables[Random.Range(0, middleSyllables.Length)];
        }
        cityName += lastSyllables[Random.Range(0, lastSyllables.Length)];

        return cityName.Substring(0, 1).ToUpper() + cityName.Substring(1);
    }
}
