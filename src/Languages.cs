/// <summary>
/// The languages of the localization tables, in the order of their blocks in every table. The value
/// is stored in PlayerPrefs "Language".
/// </summary>
public enum Languages
{
    English,
    French,
    Italian,
    German,
    Spanish,
    Portuguese,
    Russian,
    Japanese,
    ChineseSimplified,
    ChineseTraditional,
    Korean,
    Turkish,
    Finnish,
    Vietnamese
}
