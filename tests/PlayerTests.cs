// The player's jobs, in the example's scene.
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlayerTests {

    // The example's scene after its first frame; the local player.
    internal static PlayerController StartGame() {
        // Build lays out the scene, and one frame must pass before the tests can use
        // PlayerController.Instance as the local player.
        SceneBuilder.Build();
        Host.Run(1);
        return PlayerController.Instance;
    }

    // Releases Fire1 for a frame, then presses it for one.
    static void PressFire() {
        // Releasing first makes the next frame's press a new one; holding Fire1 down across frames
        // starts only one attack.
        Host.Hold("Fire1", 0);
        Host.Run(1);
        Host.Hold("Fire1", 1);
        Host.Run(1);
    }

    [Fact]
    public void StartSpawnsTheLocalPlayerInTheFirstRoomWithFullBars() {
        PlayerController player = StartGame();
        Assert.True(player.isLocalPlayer);
        Assert.Equal(new Vector3(0, 0, 0), player.transform.position);
        Assert.Equal(new Vector3(0, 0, -10), Camera.main.transform.position);
        // Both bars start full, with two lives and five energy, and the only label drawn is the
        // lives count, 2.
        Assert.Equal("##", SceneBuilder.Icons(GUIController.Instance.m_lifeBar));
        Assert.Equal("#####", SceneBuilder.Icons(GUIController.Instance.m_lifeEnergy));
        Assert.Equal(new[] { "2" }, GUI.labels);
        Assert.True(GameObject.Find("info").GetComponent<InfoReliq>().panel.activeSelf);
        // A player that joins later doesn't take over Instance.
        SceneBuilder.Join(5, 0);
        Assert.Same(player, PlayerController.Instance);
    }

    [Fact]
    public void MoveAxesGiveAClampedVelocityOfFiveAndNoneWhileStunned() {
        PlayerController player = StartGame();
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        Animator animator = player.GetComponent<Animator>();
        // Horizontal 3 and Vertical -1 give (5, -5), so each component is clamped to 5 in size.
        // Covering 1 unit in ten frames at 5 a second means a frame counts as a fiftieth of a
        // second.
        Host.Hold("Horizontal", 3);
        Host.Hold("Vertical", -1);
        Host.Run(10);
        Assert.Equal(new Vector2(5, -5), body.velocity);
        Assert.Equal(3, animator.GetFloat("Speed"));
        Assert.Equal(1, player.transform.position.x, 3);
        Assert.Equal(-1, player.transform.position.y, 3);

        // Taking one energy stuns the player, so with the axes still held the velocity and Speed
        // drop to zero and x stays at 1.
        player.TakeEnergy(1);
        Host.Run(10);
        Assert.Equal(Vector2.zero, body.velocity);
        Assert.Equal(0, animator.GetFloat("Speed"));
        Assert.Equal(1, player.transform.position.x, 3);
    }

    [Fact]
    public void LookAxesSetTheHeadingAndTheAnimatorsHeadingButADiagonalDoesNot() {
        PlayerController player = StartGame();
        Animator animator = player.GetComponent<Animator>();
        // The animator's Heading is HeadDir: DOWN 0, UP 1, LEFT 2, RIGHT 3.
        (float h, float v, Vector2 heading, int dir)[] looks = {
            (-1, 0, Vector2.left, 2), (0, 1, Vector2.up, 1), (1, 0, Vector2.right, 3), (0, -1, Vector2.down, 0) };
        foreach (var look in looks) {
            Host.Hold("LookHorizontal", look.h);
            Host.Hold("LookVertical", look.v);
            Host.Run(1);
            Assert.Equal(look.heading, player._heading);
            Assert.Equal(look.dir, animator.GetInteger("Heading"));
        }
        // LookVertical is still -1 from the last look, so this is a diagonal, and the heading
        // keeps its last value, down.
        Host.Hold("LookHorizontal", 1);
        Host.Run(1);
        Assert.Equal(Vector2.down, player._heading);
        Assert.Equal(0, animator.GetInteger("Heading"));
    }

    [Fact]
    public void FireSpendsOneEnergyOnOneAttackAheadThatLastsAFifthOfASecond() {
        PlayerController player = StartGame();
        Host.Hold("Fire1", 1);
        Host.Run(1);
        GameObject attack = GameObject.Find("attack");
        // The heading starts down, so the attack appears 5.5 units below the player, turned -90
        // degrees.
        Assert.Equal(4, player._energy);
        Assert.Equal(0, attack.transform.position.x, 3);
        Assert.Equal(-5.5, attack.transform.position.y, 3);
        Assert.Equal(-90, attack.transform.localRotation.eulerAngles.z);
        // Fire1 stays held and no second attack or energy cost follows. The attack is gone by
        // twelve frames, about a fifth of a second.
        Host.Run(5);
        Assert.Equal(4, player._energy);
        Assert.Single(Object.FindObjectsOfType<AttackController>());
        Host.Run(6);
        Assert.Null(GameObject.Find("attack"));

        PressFire();
        Assert.Equal(3, player._energy);
        // Twelve frames let the second attack expire; at 0 energy a press neither spends energy
        // nor makes an attack.
        Host.Run(12);
        player._energy = 0;
        PressFire();
        Assert.Equal(0, player._energy);
        Assert.Empty(Object.FindObjectsOfType<AttackController>());
    }

    [Fact]
    public void AnAttackOnAnotherPlayerDrainsTwoEnergyFlooredAtZeroStunsItAndIsDestroyed() {
        PlayerController player = StartGame();
        PlayerController other = SceneBuilder.Join(5, 0).GetComponent<PlayerController>();
        // Looking right aims the attack at the joined player, and the hit takes it from 5 to 3
        // energy and stuns it in the same frame.
        Host.Hold("LookHorizontal", 1);
        Host.Run(1);
        Host.Hold("Fire1", 1);
        Host.Run(1);
        Assert.Equal(3, other._energy);
        Assert.False(other.canMove);
        // The attack is destroyed on the hit rather than lasting its fifth of a second.
        Host.Run(1);
        Assert.Null(GameObject.Find("attack"));
        // The stun still holds 141 frames after the hit and has ended by 161.
        Host.Run(140);
        Assert.False(other.canMove);
        Host.Run(20);
        Assert.True(other.canMove);

        // Fire1 is still held, so PressFire's release is needed, and a hit on 1 energy leaves 0,
        // not -1.
        other._energy = 1;
        PressFire();
        Assert.Equal(0, other._energy);
    }

    [Fact]
    public void TakeDamageLowersLivesFlooredAtZeroAndOnlyTheLocalPlayerShowsThem() {
        PlayerController player = StartGame();
        SceneBuilder.Join(5, 0);
        // Lives go from 2 to 1, and the joined player draws no label of its own. Damage larger
        // than the lives left stops at 0.
        player.TakeDamage(1);
        Host.Run(1);
        Assert.Equal(1, player._lifes);
        Assert.Equal(new[] { "1" }, GUI.labels);
        player.TakeDamage(5);
        Assert.Equal(0, player._lifes);
    }

    [Fact]
    public void TheHudBarsShowTheLocalPlayersLivesAndEnergy() {
        PlayerController player = StartGame();
        Host.Hold("Fire1", 1);
        // Over two frames with Fire1 held, only one energy is spent, and one damage leaves one of
        // the two life icons on.
        player.TakeDamage(1);
        Host.Run(2);
        Assert.Equal("#.", SceneBuilder.Icons(GUIController.Instance.m_lifeBar));
        Assert.Equal("####.", SceneBuilder.Icons(GUIController.Instance.m_lifeEnergy));
    }

    [Fact]
    public void TheLocalPlayersSortingOrderFollowsItsHeight() {
        PlayerController player = StartGame();
        GameObject other = SceneBuilder.Join(3, 2);
        // At height 2.5 the local player's order becomes 975, while the joined player keeps 0.
        player.transform.position = new Vector3(0, 2.5f);
        Host.Run(1);
        Assert.Equal(975, player.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.Equal(0, other.GetComponent<SpriteRenderer>().sortingOrder);
    }
}
