/*
 * Calls Program.Main in process, with standard output and error captured together, against the
 * instrument at the address Main reads, and matches the text it prints. The instrument keeps state
 * between calls, which BadValueSendsNothing depends on when it checks a later --list.
 */
using System;
using System.IO;
using bqcutil;
using Xunit;

public class ProgramTests
{
    /// <summary>
    /// An empty string must map to no arguments, because splitting it would give one empty
    /// argument.
    /// </summary>
    static string Run(string args, int exit = 0)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Console.SetError(output);
        Assert.Equal(exit, Program.Main(args == "" ? [] : args.Split(' ')));
        return output.ToString();
    }

    /// <summary>
    /// Each row pairs arguments with a regex over the whole output; the empty row expects the help
    /// text.
    /// </summary>
    [Theory]
    [InlineData("", "--pin=VALUE +Pin to")]
    [InlineData("--bttimeout 0 --pin 0042 --list", "PIN 0042\n")]
    [InlineData("--btname Saved --save t --restore --savedefaults --load t --list", "OK\nBTNAME Saved\n")]
    [InlineData("--identify --btrole --btaddress --btupdate", "stand-in\nSINK\n.+\nOK\n$")]
    [InlineData("--disconnect --query 48 --call A;HFP --listconnections --rssi --btreset --rssi", "Speaker\nOK\nA;HFP\n(?!-127).+\nOK\n-127\n$")]
    [InlineData("--call 0A:0A:0A:0A:0A:0A;HFP --linkkey 0A:0A:0A:0A:0A:0A --paireddevices --clearpaireddevices", "^OK\n\\w{32}\n(.+\n)+OK\n$")]
    public void Job(string args, string answer) => Assert.Matches(answer, Run(args));

    [Fact]
    public void ScreenCapture()
    {
        Run("--screencapture s");
        Assert.StartsWith("BM", File.ReadAllText("s"));
    }

    [Fact]
    public void FileAndTerminal()
    {
        // The file sends BTROLE, then the terminal sends the one standard-input line FOO, giving
        // the two answers in that order.
        File.WriteAllText("b", "BTROLE");
        Console.SetIn(new StringReader("FOO"));
        Assert.Equal("SINK\nERROR unknown command\n", Run("--btfile b --btterminal"));
    }

    [Theory]
    [InlineData("--query 49")]
    [InlineData("--pin 042")]
    [InlineData("--linkkey 00:11:22")]
    [InlineData("--call A")]
    [InlineData("--fs")]
    [InlineData("stray")]
    public void BadValueSendsNothing(string bad)
    {
        // The valid --btname Bad comes before the bad argument, so the second check proves that
        // parsing failed before anything was sent.
        Assert.StartsWith(bad.Split(' ')[0] + ":", Run("--btname Bad " + bad, 1));
        Assert.DoesNotContain("Bad", Run("--list"));
    }

    [Fact]
    public void EqualWithinEpsilon() => Assert.True(MathUtil.equalWithinEpsilon(1, 1) && !MathUtil.equalWithinEpsilon(1, 2));
}
