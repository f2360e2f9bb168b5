/*
 * Holds the active language and the localization assets, and turns game enums into display text
 * for that language. Awake chooses the language from the stored "Language" preference or, failing
 * that, from the device language. It then loads ten assets from Resources and only afterwards
 * publishes itself as the instance. Each GetLocalized method passes its enum and the current
 * language to the matching asset's GetLocalizedName, so a language change applies from the next
 * lookup on. Text already on screen must be refreshed separately, as
 * ScreenshotUtility.SelectLanguage does.
 */
using UnityEngine;

public class LocalizationController : MonoBehaviour
{
    /// <summary>
    /// Assigned at the end of Awake, so GetInstance returns null until that Awake has run.
    /// </summary>
    private static LocalizationController mInstance = null;
    /// <summary>
    /// These public fields are overwritten in Awake, so values set in the Inspector do not survive.
    /// </summary>
    public ResourceLocalization resourceLocalization;
    public ItemLocalization itemLocalization;
    public BuildingLocalization buildingLocalization;
    public JobLocalization jobLocalization;
    public TraitLocalization traitLocalization;
    public EnergyLocalization energyLocalization;
    public HungerLocalization hungerLocalization;
    public MessageLocalization messageLocalization;
    public InterfaceLocalization interfaceLocalization;
    public CutsceneLocalization cutsceneLocalization;

    /// <summary>
    /// Stored in PlayerPrefs as its int value; SetCurrentLanguage keeps the two in step.
    /// </summary>
    Languages currentLanguage;

    private void Awake()
    {
        if (PlayerPrefs.HasKey("Language"))
        {
            // The stored int is cast without a range check, so it must match the Languages
            // numbering in use when it was saved.
            currentLanguage = (Languages) PlayerPrefs.GetInt("Language");
        }
        else
        {
            // Device languages without a case here, such as Dutch, fall to the default and use
            // English.
            switch (Application.systemLanguage)
            {
                case SystemLanguage.English:
                    currentLanguage = Languages.English;
                    break;
                case SystemLanguage.French:
                    currentLanguage = Languages.French;
                    break;
                case SystemLanguage.Italian:
                    currentLanguage = Languages.Italian;
                    break;
                case SystemLanguage.German:
                    currentLanguage = Languages.German;
                    break;
                case SystemLanguage.Spanish:
                    currentLanguage = Languages.Spanish;
                    break;
                case SystemLanguage.Portuguese:
                    currentLanguage = Languages.Portuguese;
                    break;
                case SystemLanguage.Russian:
                    currentLanguage = Languages.Russian;
                    break;
                case SystemLanguage.Japanese:
                    currentLanguage = Languages.Japanese;
                    break;
                case SystemLanguage.ChineseSimplified:
                    currentLanguage = Languages.ChineseSimplified;
                    break;
                // Generic Chinese is mapped to the simplified script.
                case SystemLanguage.Chinese:
                    currentLanguage = Languages.ChineseSimplified;
                    break;
                case SystemLanguage.ChineseTraditional:
                    currentLanguage = Languages.ChineseTraditional;
                    break;
                case SystemLanguage.Korean:
                    currentLanguage = Languages.Korean;
                    break;
                case SystemLanguage.Turkish:
                    currentLanguage = Languages.Turkish;
                    break;
                case SystemLanguage.Finnish:
                    currentLanguage = Languages.Finnish;
                    break;
                case SystemLanguage.Vietnamese:
                    currentLanguage = Languages.Vietnamese;
                    break;
                default:
                    currentLanguage = Languages.English;
                    break;
            }
        }


        // Paths are relative to a Resources folder. Resources.Load returns null for a missing
        // asset, and the matching getter would then throw when called.
        resourceLocalization = Resources.Load<ResourceLocalization>("Localization/ResourceNamesObject");
        itemLocalization = Resources.Load<ItemLocalization>("Localization/ItemNamesObject");
        buildingLocalization = Resources.Load<BuildingLocalization>("Localization/BuildingNamesObject");
        jobLocalization = Resources.Load<JobLocalization>("Localization/JobNamesObject");
        traitLocalization = Resources.Load<TraitLocalization>("Localization/TraitNamesObject");
        energyLocalization = Resources.Load<EnergyLocalization>("Localization/EnergyNamesObject");
        hungerLocalization = Resources.Load<HungerLocalization>("Localization/HungerNamesObject");
        messageLocalization = Resources.Load<MessageLocalization>("Localization/MessageObject");
        interfaceLocalization = Resources.Load<InterfaceLocalization>("Localization/InterfaceObject");
        cutsceneLocalization = Resources.Load<CutsceneLocalization>("Localization/CutsceneObject");
        mInstance = this;
    }
    public static LocalizationController GetInstance()
    {
        return mInstance;
    }

    public Languages GetCurrentLanguage()
    {
        return currentLanguage;
    }

    public void SetCurrentLanguage(Languages newLanguage)
    {
        currentLanguage = newLanguage;
        // Written without PlayerPrefs.Save, so it reaches disk at the next flush, such as
        // SaveLoadUtility.SaveCurrentSlot or application quit.
        PlayerPrefs.SetInt("Language", (int) currentLanguage);
    }

    /// <summary>
    /// Each getter needs Awake to have finished and its asset to be loaded; the asset decides what
    /// is returned for an entry it lacks.
    /// </summary>
    public string GetLocalizedResourceName(Resource r)
    {
        return resourceLocalization.GetLocalizedName(r, currentLanguage);
    }

    public string GetLocalizedItemName(Item i)
    {
        return itemLocalization.GetLocalizedName(i, currentLanguage);
    }

    public string GetLocalizedBuildingName(Building b)
    {
        return buildingLocalization.GetLocalizedName(b, currentLanguage);
    }

    public string GetLocalizedJobName(Job j)
    {
        return jobLocalization.GetLocalizedName(j, currentLanguage);
    }

    public string GetLocalizedTraitName(Traits t)
    {
        return traitLocalization.GetLocalizedName(t, currentLanguage);
    }
    public string GetLocalizedEnergyName(Energy e)
    {
        return energyLocalization.GetLocalizedName(e, currentLanguage);
    }
    public string GetLocalizedHungerName(Hunger h)
    {
        return hungerLocalization.GetLocalizedName(h, currentLanguage);
    }
    public string GetLocalizedMessages(MessageNames m)
    {
        return messageLocalization.GetLocalizedName(m, currentLanguage);
    }

    public string GetLocalizedInterface(InterfaceElements i)
    {
        return interfaceLocalization.GetLocalizedName(i, currentLanguage);
    }


    public string GetLocalizedCutscene(CutsceneTextParts c)
    {
        return cutsceneLocalization.GetLocalizedName(c, currentLanguage);
    }

}
