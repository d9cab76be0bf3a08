/*
 * Tests the ball against the stub engine: each test builds a fresh scene with fire power 2 and
 * coinC 15, wakes the ball, then drives it with Time.Play, triggers and collisions. The clock and
 * the in-play list are static and never reset, so counts are compared as changes.
 */
using UnityEngine;
using Xunit;

// One class, so tests run one at a time: the game keeps singletons.
public class BallTests
{
    GameObject go = Scene.Build(2, 15);
    ball b => go.GetComponent<ball>();
    Rigidbody2D rb => go.GetComponent<Rigidbody2D>();
    int count => int.Parse(go.GetComponent<TMPro.TextMeshPro>().text);
    static int InPlay(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;
    static int coins => InPlay("coin") + InPlay("coin2");
    public BallTests() => b.activateInstant();

    /// <summary>
    /// With forceSide 0 the x velocity must land in [50, 69]; with 1 it must land in [-69, -50].
    /// </summary>
    [Theory, InlineData(0, 50), InlineData(1, -69)]
    public void SpawnSlidesInThenFalls(int forceSide, int push)
    {
        b.forceSide = forceSide;
        go.transform.position.X = -2;
        b.spawnAction();
        Time.Play(1.55f);
        Assert.True(rb.isKinematic && b.willDivide && count is >= 3 and <= 20);
        Time.Play(0.1f);
        Assert.True(!rb.isKinematic && go.transform.position.X == 0 && rb.velocity.x - push is >= 0 and <= 19);
    }

    [Fact]
    public void WokenBallIsDynamic() =>
        Assert.True(!rb.isKinematic && count is >= 3 and <= 16 && go.transform.localScale.X is >= 1 and <= 1.5f);

    [Theory, InlineData(4, 0), InlineData(5, 1), InlineData(15, 2), InlineData(25, 3), InlineData(40, 4), InlineData(60, 5)]
    public void BulletCountsDownAndScores(int left, int sprite)
    {
        // Sets firePw so that one bullet leaves exactly left, which makes it negative when left
        // exceeds count; the Untagged trigger must change nothing.
        Upgrades.singleton.firePw = count - left;
        Scene.Trigger(go, "Untagged");
        Scene.Trigger(go, "bullet");
        Assert.Equal((left, "1", 0, b.sprites[sprite]), (count, GameEngine.singleton.Tpoints.text, InPlay("bullet"), go.GetComponent<SpriteRenderer>().sprite));
    }

    [Theory, InlineData(true, 1), InlineData(false, -1)]
    public void BreakSplitsAndDropsACoin(bool divide, int balls)
    {
        b.willDivide = divide;
        // This is big enough to break any woken ball, whose count is at most 16.
        Upgrades.singleton.firePw = 99;
        var expected = (InPlay("ball") + balls, coins + 1);
        Scene.Trigger(go, "bullet");
        Assert.Equal(expected, (InPlay("ball"), coins));
    }

    /// <summary>
    /// A contact left of the ball at x 0 pushes right, a contact on the right or none pushes left,
    /// and a floor hit keeps the x velocity of 500.
    /// </summary>
    [Theory, InlineData("sides", new[] { -3f }, 50), InlineData("sides", new[] { 3f }, -69), InlineData("sides", new float[0], -69), InlineData("floor", new[] { 3f }, 500)]
    public void SideHitPushesAway(string tag, float[] contacts, int push)
    {
        rb.velocity = new Vector2(500, -4);
        Scene.Collide(go, tag, contacts);
        Assert.True(rb.velocity.y == -4 && rb.velocity.x - push is >= 0 and <= 19);
    }
}
