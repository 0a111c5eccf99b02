/*
 * Turns command-line options into commands for an instrument reached over TCP and prints its
 * answers. Parsing runs first: each option checks its value against an anchored regex and appends
 * a job to one shared delegate. Only after every argument parses does Main connect, to
 * BQCUTIL_INSTRUMENT or localhost:5025, and run the jobs in command-line order. The jobs are
 * deferred because the reader and writer they share stay null until then, so a bad value exits
 * with 1 before anything is sent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Mono.Options;
using static bqcutil.HelpStrings;

namespace bqcutil;

public class Program
{
    /// <summary>
    /// Regex alternations that Add wraps as ^(...)\z; Volume accepts exactly 0 to 15.
    /// </summary>
    const string OnOff = "ON|OFF", Volume = "[0-9]|1[0-5]";

    public static int Main(string[] args)
    {
        var set = new OptionSet();
        Action jobs = null;
        StreamReader reader = null;
        StreamWriter writer = null;

        // Sends one command and collects answer lines until a blank line or end of stream, so an
        // answer "OK\n\n" yields ["OK"]; it writes "\n" itself rather than WriteLine, which would
        // use the platform newline.
        List<string> Ask(string line)
        {
            writer.Write(line + "\n");
            List<string> answer = [];
            for (string l; (l = reader.ReadLine()) is not (null or "");)
            {
                answer.Add(l);
            }
            return answer;
        }
        void Print(string line) => Ask(line).ForEach(Console.WriteLine);
        // Replays every line of the file as a command, printing each answer.
        void Load(string file) => Array.ForEach(File.ReadAllLines(file), Print);
        void Add(string prototype, string help, string rule = ".*", Action<string> job = null) =>
            set.Add(prototype, help, v =>
            {
                // \z instead of $ keeps a trailing newline from matching; for query, "49" fails
                // [1-9]|[1-3][0-9]|4[0-8].
                if (!Regex.IsMatch(v, $"^({rule})\\z"))
                {
                    // The name, e.g. "--pin", lets the catch in Main look the option up again and
                    // print its help.
                    throw new OptionException(help, "--" + prototype.TrimEnd('='));
                }
                // The default job sends the prototype in upper case with "=" replaced by a space
                // and the value, so pin=0042 sends "PIN 0042" and identify sends "IDENTIFY".
                jobs += () => (job ?? (_ => Print(prototype.ToUpper().Replace("=", " " + v))))(v);
            });

        Add("save=", SaveFileHelpString, job: file => File.WriteAllLines(file, Ask("LIST")));
        Add("load=", LoadFileHelpString, job: Load);
        Add("identify", IdentifyHelpString);
        Add("list", ListHelpString);
        Add("restore", RestoreHelpString);
        Add("savedefaults", SaveDefaultsHelpString);
        // The first answer line is decoded as Base64 and written as raw bytes.
        Add("screencapture=", ScreenCaptureHelpString, job:
            file => File.WriteAllBytes(file, Convert.FromBase64String(Ask("SCREENCAPTURE")[0])));
        Add("fs=", RoleFsFrequencyHelpString);
        Add("audiosource=", AudioSourceHelpString, "USB|SPDIF");
        // Forwards standard input line by line until it ends, printing each answer; the option
        // value is ignored.
        Add("btterminal", BluetoothTerminalModeHelpString, job: v =>
        {
            for (string line; (line = Console.In.ReadLine()) != null;)
            {
                Print(line);
            }
        });
        Add("btfile=", BluetoothFileHelpString, job: Load);
        Add("btname=", BluetoothNameHelpString);
        Add("btrole", BtRoleHelpString);
        Add("btaddress", BluetoothAddressHelpString);
        Add("disconnect", DisconnectHelpString);
        Add("profilecodec=", ProfileCodecHelpString, "HFP;(NARROW|WIDE)_BAND");
        Add("call=", CallHelpString, ".+;(A2DP|HFP)");
        Add("listconnections", ListConnectionsHelpString);
        Add("query=", QueryHelpString, "[1-9]|[1-3][0-9]|4[0-8]");
        Add("btupdate", BluetoothUpdateHelpString);
        Add("paireddevices", GetPairedDevicesListHelpString);
        Add("clearpaireddevices", ClearPairedDevicesListHelpString);
        Add("a2dpaudio=", A2dpAudioStateHelpString, OnOff);
        Add("hfpaudio=", HfpAudioStateHelpString, OnOff);
        Add("btreset", BluetoothResetHelpString);
        Add("rearpanelrate=", RearPanelSampleRate, "44100|48000");
        // [1-9]?[0-9] covers 0 to 99, 1[01][0-9] covers 100 to 119, and 120 is listed alone.
        Add("bttimeout=", BluetoothCommandTimeout, "[1-9]?[0-9]|1[01][0-9]|120");
        Add("avrcpvolume=", AvrcpVolumeHelpString, Volume);
        Add("hfpvolume=", HfpVolumeHelpString, Volume);
        Add("mitm=", ManInTheMiddleHelpString, OnOff);
        Add("pin=", PairPinHelpString, "[0-9]{4}");
        Add("linkkey=", LinkKeyHelpString, "([0-9A-Fa-f]{2}:){5}[0-9A-Fa-f]{2}");
        Add("rssi", RssiLevelHelpString);
        Add("hfpscorole=", HfpScoRoleHelpString, "MASTER|SLAVE");

        try
        {
            // Parse invokes the option actions, so validation errors surface here, and any
            // leftover argument is reported by its first entry.
            var unknown = set.Parse(args);
            if (unknown.Count > 0)
            {
                Console.Error.WriteLine($"{unknown[0]}: unknown argument");
                return 1;
            }
        }
        catch (OptionException e)
        {
            Console.Error.WriteLine($"{e.OptionName}: {set[e.OptionName.TrimStart('-', '/')].Description}");
            return 1;
        }
        if (args.Length == 0)
        {
            set.WriteOptionDescriptions(Console.Out);
            return 0;
        }
        var address = (Environment.GetEnvironmentVariable("BQCUTIL_INSTRUMENT") ?? "localhost:5025").Split(':');
        using var client = new TcpClient(address[0], int.Parse(address[1]));
        reader = new StreamReader(client.GetStream());
        // Without AutoFlush a command would stay buffered while Ask blocks waiting for its answer.
        writer = new StreamWriter(client.GetStream()) { AutoFlush = true };
        jobs?.Invoke();
        return 0;
    }
}
