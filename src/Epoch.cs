/*
 * Counts whole seconds since a fixed UTC start instant and returns absolute gaps between such
 * counts, so argument order never changes the result.
 */
using System;
using UnityEngine;
 
public static class Epoch
{    
    public static int Current() {
       DateTime epochStart = new DateTime(2016, 1, 1, 0, 0, 0, DateTimeKind.Utc);    
       // The cast drops fractions, and an int holds at most 2,147,483,647 seconds, about 68 years.
       int currentEpochTime = (int)(DateTime.UtcNow - epochStart).TotalSeconds;
       return currentEpochTime;
    }
 
    public static int SecondsElapsed(int t1) {
        int elapsed = Current() - t1;
        return Mathf.Abs(elapsed);
    }
    public static int SecondsElapsed(int t1, int t2) {
        int elapsed = t1 - t2;
        return Mathf.Abs(elapsed);
    }
}
