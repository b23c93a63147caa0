/*
 * Unit tests pin two behaviours: Player.checkRhymes updating multiplier and previousWord, and
 * Enemy.ded choosing GlobalHandeler.curEnemy from the static enemies array and enemyCount.
 */
using IXMENIX;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void CheckRhymesRaisesTheMultiplierForRhymesResetsItAndHoldsTheNewWord()
    {
        Player player = new Player();
        Word dog = new Word("Dog", 2, 1);

        // Across Cat, Hat and Bat the expected multiplier goes 0, 1, 3, then drops to 1 for Dog.
        player.checkRhymes(new Word("Cat", 1, 1));
        Assert.Equal(0, player.multiplier);
        player.checkRhymes(new Word("Hat", 1, 1));
        Assert.Equal(1, player.multiplier);
        player.checkRhymes(new Word("Bat", 1, 1));
        Assert.Equal(3, player.multiplier);
        player.checkRhymes(dog);
        Assert.Equal(1, player.multiplier);

        Assert.Equal(new[] { dog, null, null }, player.previousWord);
    }

    [Fact]
    public void DedMakesTheEnemyAtEnemyCountTheCurrentOne()
    {
        Enemy asher = new Enemy();
        Enemy ryker = new Enemy();
        GlobalHandeler.enemies = new[] { asher, ryker };
        // With enemyCount 1, index 1 is ryker, the expected current enemy.
        GlobalHandeler.enemyCount = 1;

        asher.ded();

        Assert.Same(ryker, GlobalHandeler.curEnemy);
    }
}
