/*
 * Holds one cloud request; PlayerCloud.Save serializes it to JSON and fills in only Data.
 */
using UnityEngine;
using System.Collections.Generic;

public class CloudPost {
    public CloudPost() {

    }

    public string User { get; set; }

    public int GameId { get; set; }

    public string Command { get; set; }

    public string Token { get; set; }

    public CloudPostType Type { get; set; }

    public Dictionary<string, string> Data { get; set; }
}
