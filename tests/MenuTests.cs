/*
 * Checks the menu scripts by building each one with Make and calling its public methods directly,
 * not through UI events. It then inspects the scene index, animator triggers, log entries, audio
 * volumes, panel activity, opened URLs and dropdown text.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void StartGameTriggersTheTransitionThenLoadsTheNextScene()
    {
        // Starting in scene 4, StartGame sets "Start" at once but loads scene 5 only after
        // transitionTime.
        SceneManager.LoadScene(4);
        MainMenu menu = Make<MainMenu>();
        menu.transition = Make<Animator>();
        Engine.Step();

        menu.StartGame();

        Assert.Equal(new[] { "Start" }, menu.transition.triggersSet);
        Engine.Run(menu.transitionTime - 0.1f);
        Assert.Equal(4, ActiveScene);
        Engine.Run(0.1f);
        Assert.Equal(5, ActiveScene);
    }

    [Fact]
    public void QuitGameLogsAndQuits()
    {
        bool quit = false;
        // The quitting event records the quit, and the log list filled by SceneTest must hold
        // exactly one entry.
        Application.quitting += () => quit = true;

        Make<MainMenu>().QuitGame();

        Assert.Equal(new[] { ("I QUIT!!!", LogType.Log) }, logs);
        Assert.True(quit);
    }

    [Fact]
    public void SetMusicVolumeTurnsEveryMusicSourceDown()
    {
        OptionsMenu options = Make<OptionsMenu>();
        options.musicSources = new[] { Make<AudioSource>(), Make<AudioSource>() };

        // A single call sets every listed source to 0.1.
        options.SetMusicVolume();

        Assert.All(options.musicSources, source => Assert.Equal(0.1f, source.volume));
    }

    [Fact]
    public void AudioManagerPlaysItsSourceAndSetsItsVolumeAndDoesNothingWithoutOne()
    {
        AudioSource source = Make<AudioSource>();
        AudioManager music = source.gameObject.AddComponent<AudioManager>();
        AudioManager silent = Make<AudioManager>();
        // The step lets both managers run their setup. SetVolume on the one without an AudioSource
        // must not throw.
        Engine.Step();

        music.SetVolume(0.4f);
        silent.SetVolume(0.4f);

        Assert.True(source.isPlaying);
        Assert.Equal(0.4f, source.volume);
    }

    [Fact]
    public void HoverShowsTheAlternatePanelAndLeavingRestoresTheNormalOne()
    {
        OnHoverOver hover = Make<OnHoverOver>();
        hover.hoverPanel = new GameObject("Panel");
        hover.hoverPanelAlt = new GameObject("PanelHover");

        // Entering activates the alternate panel and hides the normal one, and exiting reverses
        // both.
        hover.OnPointerEnter(new PointerEventData());
        Assert.True(hover.hoverPanelAlt.activeSelf);
        Assert.False(hover.hoverPanel.activeSelf);

        hover.OnPointerExit(new PointerEventData());
        Assert.False(hover.hoverPanelAlt.activeSelf);
        Assert.True(hover.hoverPanel.activeSelf);
    }

    [Fact]
    public void OpenWebsiteOpensTheGamesAddress()
    {
        OpenWebsiteButton button = Make<OpenWebsiteButton>();

        button.OpenWebsite();

        Assert.Equal(new[] { button.websiteURL }, Engine.openedURLs);
    }

    [Fact]
    public void OpenCreditsOpensTheCreditsAddress()
    {
        creditsButton button = Make<creditsButton>();

        button.OpenCredits();

        Assert.Equal(new[] { button.websiteURL }, Engine.openedURLs);
    }

    [Fact]
    public void DropdownSampleShowsBothIndexesOrTheErrorWithoutASelection()
    {
        DropdownSample sample = Make<DropdownSample>();
        TextMeshProUGUI text = Make<TextMeshProUGUI>();
        TMP_Dropdown plain = Make<TMP_Dropdown>();
        TMP_Dropdown withPlaceholder = Make<TMP_Dropdown>();
        // Wire uses reflection because these dropdown fields are private. A value of -1 on the
        // placeholder dropdown counts as no selection and produces the error text.
        Wire(sample, "text", text);
        Wire(sample, "dropdownWithoutPlaceholder", plain);
        Wire(sample, "dropdownWithPlaceholder", withPlaceholder);
        plain.value = 2;
        withPlaceholder.value = 0;

        sample.OnButtonClick();
        Assert.Equal("Selected values:\n2 - 0", text.text);

        withPlaceholder.value = -1;
        sample.OnButtonClick();
        Assert.Equal("Error: Please make a selection", text.text);
    }
}
