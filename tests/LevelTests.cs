/*
 * Drives the example's level through frame lines and checks substrings of the state it prints.
 * Play repeats one line and returns the last state, VelocityY reads the vertical velocity from it,
 * and Peak plays a separate level to find the highest point a jump reaches. Frames last 1/60 s, so
 * 0.05 s is 3 frames and 0.2 s is 12.
 */
using System.Globalization;
using Xunit;

// Plays the example's level as the program builds it. Input and Time are static, so every
// test stays in this one class, whose tests xunit runs one at a time.
public class LevelTests
{
    /// <summary>
    /// xunit builds a new instance for each test, so each test starts from a fresh level.
    /// </summary>
    readonly Level level = new Level();

    string Play(string frame, int times = 1)
    {
        string state = null;
        for (int i = 0; i < times; i++)
            state = level.Frame(frame);
        return state;
    }

    static float VelocityY(string state)
    {
        // The words are position x y velocity vx vy, so index 5 is the vertical velocity.
        return float.Parse(state.Split(' ')[5], CultureInfo.InvariantCulture);
    }

    static float Peak(int frames_Held)
    {
        Level level = new Level();
        float peak = 0;
        for (int i = 0; i < 90; i++)
        {
            level.Frame(i < frames_Held ? "0 1" : "0 0");
            peak = Math.Max(peak, level.player.transform.position.y);
        }
        return peak;
    }

    [Theory]
    [InlineData("1", "")]
    [InlineData("-1", "-")]
    public void Running_builds_speed_to_the_cap_and_loses_it_without_input(string input, string sign)
    {
        // After one frame, the -0.16 is gravity alone (-9.81/60), and speed has reached 46.7.
        Assert.Contains($"velocity {sign}0.78 -0.16 speed {sign}46.7", Play(input + " 0"));
        // Thirty-one frames of input end at 1400.0, and one frame without input then drops it to
        // 1260.0.
        Assert.Contains($"speed {sign}1400.0", Play(input + " 0", 30));
        Assert.Contains($"speed {sign}1260.0", Play("0 0"));
        Assert.Contains("speed 0.0 ", Play("0 0", 10));
    }

    [Fact]
    public void Input_within_the_dead_zone_is_ignored()
    {
        Play("1 0", 10);
        Assert.Contains("speed 326.7 ", Play("0.009 0"));
        Assert.Contains("speed 0.9 ", new Level().Frame("0.02 0"));
    }

    [Fact]
    public void Jumping_rises_higher_the_longer_it_is_held_up_to_0_2_s()
    {
        Assert.Contains("velocity 0.00 3.17", Play("0 1"));
        Assert.True(Peak(1) < Peak(12));
        Assert.Equal(Peak(20), Peak(40));
        Play("0 1");
        // The Feet resting on Platform1 halt the fall and count as a landing before the held jump.
        Play("0 0 Stay:Platform1:Feet");
        Assert.Contains("velocity 0.00 6.54", Play("0 1", 13));
    }

    [Fact]
    public void No_new_jump_starts_in_the_air_or_while_falling_faster_than_2()
    {
        Play("0 1");
        float rising = VelocityY(Play("0 0", 5));
        Assert.True(VelocityY(Play("0 1")) < rising);

        Level falling = new Level();
        // Gravity adds -9.81/60 per frame, about -2.13 over 13 frames, so the jump frame starts
        // below -2.
        for (int i = 0; i < 13; i++)
            falling.Frame("0 0");
        Assert.True(VelocityY(falling.Frame("0 1")) < -2);
    }

    [Fact]
    public void Landing_on_a_platform_allows_the_next_jump()
    {
        Play("0 1");
        Play("0 0", 30);
        Assert.Contains("velocity 0.00 0.00", Play("0 0 Stay:Platform1:Feet"));
        Assert.Contains("velocity 0.00 3.17", Play("0 1"));
    }

    [Fact]
    public void Landing_is_reported_at_most_once_per_0_05_s_of_contact()
    {
        // Two landings three frames apart fall within 0.05 s, so the jump after the second stays
        // below the 3.17 of a normal start.
        Play("0 0 Stay:Platform1:Feet");
        Play("0 1");
        Play("0 0");
        Play("0 0 Stay:Platform1:Feet");
        Assert.True(VelocityY(Play("0 1")) < 3);
    }

    [Fact]
    public void A_wall_stops_a_horizontal_speed_above_50()
    {
        Play("1 0", 2);
        // Two frames reach 93.3, which is above 50. With the Side contact, the third frame reports
        // 46.7 instead of 140.0.
        Assert.Contains("speed 46.7 ", Play("1 0 Stay:Platform1:Side"));
    }

    [Fact]
    public void A_wall_needs_the_side_and_a_speed_above_50()
    {
        Play("1 0");
        // At 46.7 the Side contact does not stop the player, and at 93.3 a Feet contact does not
        // either.
        Assert.Contains("speed 93.3 ", Play("1 0 Stay:Platform1:Side"));
        Assert.Contains("speed 140.0 ", Play("1 0 Stay:Platform1:Feet"));
    }

    [Fact]
    public void A_platform_left_by_the_feet_vanishes_and_holds_nothing()
    {
        Assert.EndsWith("platforms 101", Play("0 0 Exit:Platform2:Feet"));
        // Frame skips contacts with a hidden object, so Platform2 no longer halts the fall.
        Assert.True(VelocityY(Play("0 0 Stay:Platform2:Feet")) < 0);
    }

    [Fact]
    public void Touching_the_player_checkpoint_makes_it_the_respawn_point()
    {
        Play("0 0 Enter:Checkpoint:Player");
        Play("0 0", 10);
        // Contacts are delivered before gravity and the move, so the printed y is 1 - 0.1635/60,
        // which rounds to 1.00.
        Assert.StartsWith("position 8.00 1.00 velocity 0.00 -0.16", Play("0 0 Enter:Death:Player"));
    }

    [Fact]
    public void Death_restores_the_platforms_and_stops_the_player()
    {
        Assert.EndsWith("platforms 010", Play("0 0 Exit:Platform1:Feet Exit:Platform3:Feet"));
        Play("0 0", 30);
        // After 30 frames of falling, the expected line has zero horizontal velocity and speed,
        // all platforms back, and only this frame's gravity in vy.
        Assert.Equal("position 0.00 1.00 velocity 0.00 -0.16 speed 0.0 platforms 111", Play("0 0 Enter:Death:Player"));
    }

    [Fact]
    public void Only_the_tagged_part_counts()
    {
        Assert.EndsWith("platforms 111", Play("0 0 Exit:Platform1:Side Exit:Platform2:Player"));
        // The Feet touching Death bring nothing back, so Platform1 stays hidden.
        Assert.EndsWith("platforms 011", Play("0 0 Exit:Platform1:Feet Enter:Death:Feet"));
        Play("0 0 Enter:Checkpoint:Feet Enter:Checkpoint:Side");
        Assert.StartsWith("position 0.00", Play("0 0 Enter:Death:Player"));
    }
}
