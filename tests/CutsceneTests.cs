/*
 * Drives each cutscene script through the stub engine by game time. Every case loads scene 3, adds
 * the script and wires a Text and, where one is declared, an Animator. It then checks that each
 * line appears at its due time, that the transition fires and scene 4 loads, that F skips ahead,
 * and that a missing text is logged as an error.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class CutsceneTests : SceneTest
{
    /// <summary>
    /// Loading scene 3 first destroys whatever an earlier test left and makes 3 the active index,
    /// so moving on shows up as 4. AddComponent is called by reflection because the script arrives
    /// as a Type.
    /// </summary>
    private static MonoBehaviour Cutscene(Type script, bool withText = true)
    {
        SceneManager.LoadScene(3);
        GameObject talker = new GameObject(script.Name);
        MonoBehaviour cutscene = (MonoBehaviour)talker.GetType().GetMethod("AddComponent").MakeGenericMethod(script).Invoke(talker, null);
        if (withText)
        {
            Wire(cutscene, "responseText", Make<Text>());
        }
        if (script.GetField("transition") != null)
        {
            Wire(cutscene, "transition", Make<Animator>());
        }
        return cutscene;
    }

    private static object Field(MonoBehaviour cutscene, string name)
    {
        return cutscene.GetType().GetField(name).GetValue(cutscene);
    }

    // Runs the talk, checking that Message, Message2, … each appear in order, waits[i] seconds
    // after the one before (the first after Start).
    private static void AssertTalk(MonoBehaviour cutscene, float[] waits)
    {
        Text text = (Text)Field(cutscene, "responseText");
        // This Step runs the script's Start, and due counts from that frame. Example for goodNPC,
        // { 1, 3, 4 }: Start at about 0.017 s, then lines due at 1.017, 4.017 and 8.017.
        Engine.Step();
        float due = Time.time;
        for (int line = 1; line <= waits.Length; line++)
        {
            due += waits[line - 1];
            object message = Field(cutscene, line == 1 ? "Message" : "Message" + line);
            // A wait of 0 means the line must already be showing. Otherwise the text must still
            // differ three frames (0.05 s) early and match 0.05 s later, a margin wider than the
            // part of a frame Run may overshoot.
            if (waits[line - 1] > 0f)
            {
                Engine.Run(due - Time.time - 0.05f);
                Assert.NotEqual(message, text.text);
                Engine.Run(0.05f);
            }
            Assert.Equal(message, text.text);
        }
        // No further MessageN field may exist, so waits must cover every line.
        Assert.Null(cutscene.GetType().GetField("Message" + (waits.Length + 1)));
    }

    [Theory]
    [InlineData(typeof(goodNPC), new[] { 1f, 3f, 4f })]
    [InlineData(typeof(goodNPC2), new[] { 2f, 3f, 3f, 3f, 3f })]
    [InlineData(typeof(goodPlayer2), new[] { 1f, 3f, 2f, 3f, 3f, 3f })]
    [InlineData(typeof(badNPC), new[] { 2f, 3f, 4f })]
    [InlineData(typeof(badNPC2), new[] { 2f, 4f, 5f, 5f, 5f })]
    [InlineData(typeof(badPlayer2), new[] { 0f, 3f, 4f, 5f, 6f })]
    [InlineData(typeof(cutsceneMC), new[] { 4f, 9f, 10f, 5f, 4f, 4f })]
    [InlineData(typeof(cutsceneMC2), new[] { 2f, 15f, 3f, 3f, 3f, 3f, 3f, 3f, 3f, 3f, 3f, 3f })]
    [InlineData(typeof(cutsceneNPC2), new[] { 1f, 3f, 3f, 3f, 3f, 3f, 3f, 3f })]
    public void CutsceneShowsEachLineInOrderAtItsTime(Type script, float[] waits)
    {
        AssertTalk(Cutscene(script), waits);
    }

    /// <summary>
    /// finish is the time from the last line to the Start trigger; for goodPlayer that is 9 s of
    /// talk, then 5 s. With finish 0, Run(-0.05) steps no frame, so the trigger must be unset at
    /// the last line but set within 0.1 s. Scene 4 loads only once transitionTime has passed, and
    /// Start is set only once.
    /// </summary>
    [Theory]
    [InlineData(typeof(goodPlayer), new[] { 2f, 3f, 4f }, 5f)]
    [InlineData(typeof(badPlayer), new[] { 3f, 4f, 5f }, 2f)]
    [InlineData(typeof(cutsceneNPC), new[] { 1f, 2f, 3f, 3f, 3f, 3f, 3f, 3f, 12f, 9f }, 0f)]
    [InlineData(typeof(cutsceneNPC3), new[] { 25f, 13f, 3f, 3f, 3f, 3f, 3f, 3f, 3f, 3f, 3f, 3f, 3f }, 0f)]
    public void CutsceneTalksThenMovesOnToTheNextScene(Type script, float[] waits, float finish)
    {
        MonoBehaviour cutscene = Cutscene(script);
        Animator transition = (Animator)Field(cutscene, "transition");
        float transitionTime = (float)Field(cutscene, "transitionTime");

        AssertTalk(cutscene, waits);
        Engine.Run(finish - 0.05f);
        Assert.Empty(transition.triggersSet);
        Engine.Run(0.1f);
        Assert.Contains("Start", transition.triggersSet);
        Engine.Run(transitionTime - 0.1f);
        Assert.Equal(3, ActiveScene);
        Engine.Run(0.1f);
        Assert.Equal(4, ActiveScene);
        Assert.Equal(new[] { "Start" }, transition.triggersSet);
    }

    /// <summary>
    /// F is pressed on two frames in a row, yet Start must be set only once, and scene 4 must load
    /// after transitionTime.
    /// </summary>
    [Theory]
    [InlineData(typeof(goodPlayer))]
    [InlineData(typeof(badPlayer))]
    [InlineData(typeof(cutsceneNPC))]
    [InlineData(typeof(cutsceneNPC3))]
    public void CutsceneMovesOnAtOnceOnF(Type script)
    {
        MonoBehaviour cutscene = Cutscene(script);
        Engine.Step();

        Engine.Press(KeyCode.F);
        Engine.Step();
        Engine.Press(KeyCode.F);
        Engine.Step();

        Assert.Equal(new[] { "Start" }, ((Animator)Field(cutscene, "transition")).triggersSet);
        Engine.Run((float)Field(cutscene, "transitionTime"));
        Assert.Equal(4, ActiveScene);
    }

    /// <summary>
    /// With no responseText wired, an error must be logged within two seconds of game time.
    /// </summary>
    [Theory]
    [InlineData(typeof(goodNPC))]
    [InlineData(typeof(goodNPC2))]
    [InlineData(typeof(goodPlayer))]
    [InlineData(typeof(goodPlayer2))]
    [InlineData(typeof(badNPC))]
    [InlineData(typeof(badNPC2))]
    [InlineData(typeof(badPlayer))]
    [InlineData(typeof(badPlayer2))]
    [InlineData(typeof(cutsceneMC))]
    [InlineData(typeof(cutsceneMC2))]
    [InlineData(typeof(cutsceneNPC))]
    [InlineData(typeof(cutsceneNPC2))]
    [InlineData(typeof(cutsceneNPC3))]
    public void CutsceneWithoutATextLogsAnError(Type script)
    {
        Cutscene(script, withText: false);

        Engine.Run(2f);

        Assert.Contains(logs, log => log.type == LogType.Error);
    }
}
