// Replacement for the Reporter log viewer plug-in: keeps the messages the game logs and prints, when drawn, those not yet shown.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Reporter : MonoBehaviour
{
    readonly List<string> logs = new List<string>();
    int shown;

    void Awake()
    {
        Application.logMessageReceived += AddLog;
    }

    void OnDestroy()
    {
        Application.logMessageReceived -= AddLog;
    }

    void AddLog(string condition, string stackTrace, LogType type)
    {
        logs.Add(type + ": " + condition);
    }

    public void OnGUIDraw()
    {
        for (; shown < logs.Count; shown++) Console.WriteLine("[log] " + logs[shown]);
    }
}
