/*
 * Runs the game from standard input. It builds the level once, plays one frame per line until
 * input ends or a script sets quit, then prints each object left, with its position, any y
 * rotation, and whether it is shown.
 */
using System;
using UnityEngine;

// 게임의 시작: 표준 입력 한 줄이 한 프레임입니다 (README 참고).
public class Program
{
    public static void Main()
    {
        Level.Build();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Level.Play(line);
        }

        foreach (var o in Engine.objects)
        {
            var p = o.transform.position;
            var y = o.transform.eulerAngles.y % 360;
            Console.WriteLine($"{o.name} ({p.x:0.##}, {p.y:0.##})" + (y != 0 ? $" rotation y {y:0.#}" : "") + (o.activeSelf ? " shown" : " hidden"));
        }
    }
}
