/*
 * Runs a graphics options panel. Start loads saved MSAA and vsync from PlayerPrefs into
 * QualitySettings, then shows the current values in whichever dropdowns and toggle are assigned.
 * Apply writes the UI values back to QualitySettings and the screen resolution, saves them and
 * shows a success message for 3 seconds. The other public methods show or hide the slot and
 * credits objects with a sound.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class GraphicSettings : MonoBehaviour
{
    public Dropdown resolutionDropdown;
    public Dropdown qualityDropdown;
    public Dropdown msaaDropdown;
    public Toggle vsyncToggle;
    public Button backButton;
    public Button applyButton;
    public GameObject loading; // loading object
    public GameObject successText; // success text object
    public AudioClip successAudio; // success audio clip
    public AudioClip interactionAudio; // interaction audio clip

    /// <summary>
    /// PlayerPrefs keys; the resolution is stored as an index into Screen.resolutions, not as a
    /// width and height.
    /// </summary>
    const string MSAA_KEY = "Settings.Graphic.MSAA";
    const string VSYNC_KEY = "Settings.Graphic.VSync";
    const string RESOLUTION_INDEX_KEY = "Settings.Graphic.ResolutionIndex";
    public GameObject slot, credits;

    void Start()
    {
        Load();

        if (resolutionDropdown)
        {
            GetResolutions();
        }

        if (qualityDropdown)
        {
            qualityDropdown.value = QualitySettings.GetQualityLevel();
        }

        if (msaaDropdown)
        {
            msaaDropdown.value = MSAAToIndex(QualitySettings.antiAliasing);
        }

        if (vsyncToggle)
        {
            vsyncToggle.isOn = QualitySettings.vSyncCount == 1;
        }
    }

    void GetResolutions()
    {
        var resolutions = Screen.resolutions;
        List<Dropdown.OptionData> options = new List<Dropdown.OptionData>();

        for (var i = 0; i < resolutions.Length; i++)
        {
            options.Add(new Dropdown.OptionData(resolutions[i].width + "x" + resolutions[i].height + " @ " + resolutions[i].refreshRate + "hz"));
        }

        resolutionDropdown.AddOptions(options);
        // The saved index selects the same mode only while Screen.resolutions keeps the same
        // order; the default is entry 0.
        resolutionDropdown.value = PlayerPrefs.GetInt(RESOLUTION_INDEX_KEY, 0);
    }

    void SetResolution()
    {
        // Works because GetResolutions adds one option per Screen.resolutions entry in the same
        // order; the mode is always applied fullscreen.
        var resolution = Screen.resolutions[resolutionDropdown.value];
        Screen.SetResolution(resolution.width, resolution.height, true, resolution.refreshRate);
    }

    /// <summary>
    /// Unlike Start, reads every control without a null check, so all of them must be assigned.
    /// </summary>
    public void Apply()
    {
        QualitySettings.SetQualityLevel(qualityDropdown.value, true);
        // Index to sample count: 0 → 0, 1 → 2, 2 → 4, 3 → 8; MSAAToIndex below maps the other way.
        QualitySettings.antiAliasing = msaaDropdown.value == 0 ? 0 : (int)Mathf.Pow(2, msaaDropdown.value);
        QualitySettings.vSyncCount = vsyncToggle.isOn ? 1 : 0;
        SetResolution();
        Save();
        StartCoroutine(ShowSuccessText());
    }

    void Load()
    {
        // Each setting keeps its current value when no saved key exists.
        QualitySettings.antiAliasing = PlayerPrefs.GetInt(MSAA_KEY, QualitySettings.antiAliasing);
        QualitySettings.vSyncCount = PlayerPrefs.GetInt(VSYNC_KEY, QualitySettings.vSyncCount);
    }

    void Save()
    {
        PlayerPrefs.SetInt(MSAA_KEY, QualitySettings.antiAliasing);
        PlayerPrefs.SetInt(VSYNC_KEY, QualitySettings.vSyncCount);
        PlayerPrefs.SetInt(RESOLUTION_INDEX_KEY, resolutionDropdown.value);
    }

    /// <summary>
    /// Any count other than 0, 2, 4 or 8 shows as index 0.
    /// </summary>
    private int MSAAToIndex(int msaa)
    {
        switch (msaa)
        {
            case 0:
                return 0;
            case 2:
                return 1;
            case 4:
                return 2;
            case 8:
                return 3;
            default:
                return 0;
        }
    }

    public void PlayInteractionAudio()
    {
        if (interactionAudio)
        {
            GetComponent<AudioSource>().PlayOneShot(interactionAudio);
        }
    }

    IEnumerator ShowSuccessText()
    {
        successText.SetActive(true);
        GetComponent<AudioSource>().PlayOneShot(successAudio);
        yield return new WaitForSeconds(3);
        successText.SetActive(false);
    }

    public void BackAction()
    {
        slot.SetActive(false);
        GetComponent<AudioSource>().PlayOneShot(successAudio);
    }

    public void ligarUigrafica()
    {
        slot.SetActive(true);
        GetComponent<AudioSource>().PlayOneShot(successAudio);
    }

    public void ligarCredits()
    {
		credits.SetActive(true);
        GetComponent<AudioSource>().PlayOneShot(successAudio);
        StartCoroutine(apagarCreditos());
    }

    /// <summary>
    /// Hides the credits 10 seconds after ligarCredits shows them.
    /// </summary>
    IEnumerator apagarCreditos()
    {
        yield return new WaitForSeconds(10f);
        credits.SetActive(false);
    }
}
