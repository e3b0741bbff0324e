/*
 * Drives the game from the console. Main registers the scenes, starts Menu, runs one frame so
 * every Start has run, prints the screen, and then handles one typed command per line until input
 * ends. Executar turns a command into frames of time, a flick, a touch of the player or a message
 * to a named object, and runs one more frame after a gesture or message. Engine loads scenes only
 * at the end of a frame, so Main runs an extra frame whenever the loaded scene list changes. That
 * way the new scene's Start methods have run before Tela prints objects, sliders, lives, music and
 * clones.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TouchScript.Gestures;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

//Faz o papel do Unity e da tela de toque: abre o Menu, roda os quadros e transforma linhas digitadas em toques

public static class Programa
{
    public static void Main()
    {
        // Invariant culture makes Tela print numbers such as 0.5 with a point, whatever the
        // machine's culture is.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        Cenas.Registrar();
        Engine.Start("Menu");
        Engine.Run(Engine.Step);
        Console.WriteLine(Tela());
        string linha;
        while ((linha = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + linha);
            // The scene list is captured as one string before the command, because a load that the
            // command asks for is applied at the end of the frame Executar runs.
            var cenas = string.Join(", ", Engine.LoadedScenes);
            Executar(linha);
            // Scenes built at the end of that frame were woken but not started; Engine calls Start
            // at the beginning of the next frame.
            if (cenas != string.Join(", ", Engine.LoadedScenes))
            {
                Engine.Run(Engine.Step); //A cena nova mostra seu primeiro quadro
            }
            Console.WriteLine(Tela());
        }
    }

    //Um comando por linha: "<objeto> <método>", "flick <objeto>", "touch <objeto>" ou "wait <segundos>"
    public static void Executar(string linha)
    {
        // Empty entries are dropped, so repeated spaces are allowed, but a name containing a
        // space, such as Scripts Final, splits into three parts and is rejected.
        var partes = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (partes.Length != 2)
        {
            Console.WriteLine("Comando inválido: " + linha);
            return;
        }
        if (partes[0] == "wait")
        {
            if (float.TryParse(partes[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var segundos))
            {
                // Engine.Run rounds seconds over the 0.02 step: "wait 1" runs 50 frames, and "wait
                // 0.005" rounds 0.25 to no frame at all.
                Engine.Run(segundos);
            }
            else
            {
                Console.WriteLine("Tempo inválido: " + partes[1]);
            }
            return;
        }
        bool gesto = partes[0] == "flick" || partes[0] == "touch";
        // Find matches the exact name among active live objects only, so clones must be named with
        // their suffix, as in "Canhao(Clone)", and prefab templates are never found.
        var objeto = GameObject.Find(partes[gesto ? 1 : 0]);
        if (objeto == null)
        {
            Console.WriteLine("Objeto não encontrado: " + partes[gesto ? 1 : 0]);
            return;
        }
        if (partes[0] == "flick")
        {
            var flick = objeto.GetComponent<FlickGesture>();
            if (flick == null)
            {
                Console.WriteLine("Sem FlickGesture: " + partes[1]);
                return;
            }
            flick.Flick();
        }
        else if (partes[0] == "touch") //O objeto encosta no jogador
        {
            // With no active object named Jogador, the argument is null. Each behaviour on the
            // object whose OnTriggerEnter2D takes at most one parameter is called.
            objeto.SendMessage("OnTriggerEnter2D", GameObject.Find("Jogador")?.GetComponent<Collider2D>());
        }
        else
        {
            // The method gets no argument; if no behaviour on the object has a method of that name
            // with at most one parameter, Engine logs that it has no receiver.
            objeto.SendMessage(partes[1]);
        }
        Engine.Run(Engine.Step); //O toque é tratado dentro de um quadro
    }

    //O que a tela mostra
    public static string Tela()
    {
        // Lines follow the order in which objects entered Engine's live list, so texts and sliders
        // appear in the order their scene built them.
        var ativos = Engine.Objects.Where(o => o.activeInHierarchy).ToList();
        var linhas = new List<string> { "cenas: " + string.Join(", ", Engine.LoadedScenes) + " | escala de tempo: " + Time.timeScale };
        linhas.AddRange(ativos.Select(o => o.GetComponent<Text>()).Where(t => t != null).Select(t => t.gameObject.name + ": " + t.text));
        // The 0.## format keeps up to two decimals: a value of 2/3 prints as 0.67 and a maxValue
        // of 100 as 100.
        linhas.AddRange(ativos.Select(o => o.GetComponent<Slider>()).Where(s => s != null).Select(s => $"{s.gameObject.name}: {s.value:0.##}/{s.maxValue:0.##}"));
        // vidas is static and outlives its scene, so it is shown only while an active Jogador
        // exists.
        if (UnityEngine.Object.FindObjectOfType<Jogador>() != null)
        {
            linhas.Add("vidas: " + Jogador.vidas);
        }
        if (Engine.LoadedScenes.Contains("Boss"))
        {
            linhas.Add("vidasP: " + JogadorBoss.vidasP);
        }
        if (UnityEngine.Object.FindObjectOfType<MusicControl>() != null)
        {
            linhas.Add("musica: " + AudioMixerSnapshot.current?.name);
        }
        // Only the root of an instantiated copy gets the (Clone) suffix, so this lists each live
        // enemy or projectile once, with its x rounded to two decimals.
        linhas.AddRange(ativos.Where(o => o.name.EndsWith("(Clone)")).Select(o => $"{o.name} x={o.transform.position.x:0.##}"));
        return string.Join("\n", linhas);
    }
}
