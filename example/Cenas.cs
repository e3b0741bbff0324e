/*
 * Builds the objects of every scene for Engine. Registrar puts one builder per scene name into
 * Engine.BuildSettings, and Engine runs that builder when the scene loads, then sends Awake and
 * OnEnable to the active objects it created. Each builder makes GameObjects through Novo, which
 * also puts them in the live scene. It then adds the game's components and fills their public
 * fields with audio sources, named clips, sliders and child transforms. Enemy and projectile
 * templates are built the same way and then passed to Engine.Prefab, so they leave the scene and
 * appear only as clones. Registrar has to run before the first scene is loaded.
 */
using System.Linq;
using TouchScript.Gestures;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

//Faz o papel das cenas do Unity: cria os objetos de cada cena com os valores do inspector, sem regra de jogo

public static class Cenas
{
    public static void Registrar() //Build settings: o nome de cada cena e o que ela contém
    {
        Engine.BuildSettings["Menu"] = Menu;
        Engine.BuildSettings["Instrucoes"] = Instrucoes;
        // Instrucoes2 and Instrucoes3 reuse the same builder, so all three scenes contain one
        // object named Instrucoes.
        Engine.BuildSettings["Instrucoes2"] = Instrucoes;
        Engine.BuildSettings["Instrucoes3"] = Instrucoes;
        Engine.BuildSettings["Jogo"] = Jogo;
        Engine.BuildSettings["Pause"] = Pause;
        Engine.BuildSettings["Boss"] = Boss;
        // Final and Final Ruim 1 pass true, so they also create the Scripts Final object that
        // survives later loads; the four endings in the loop below pass false.
        Engine.BuildSettings["Final"] = () => Final(true);
        Engine.BuildSettings["Final Ruim 1"] = () => Final(true);
        foreach (var nome in new[] { "Final Bom 2", "Final Bom 1", "Final Ruim 2", "Final Ruim 3" })
        {
            Engine.BuildSettings[nome] = () => Final(false);
        }
    }

    /// <summary>
    /// The parent is set before the position, and the position setter stores the offset from the
    /// parent, so x and y are world coordinates. A child made at -0.5 under a parent at 0 gets
    /// local -0.5 and follows the parent when it moves. The GameObject constructor also adds the
    /// object to Engine's live list.
    /// </summary>
    static GameObject Novo(string nome, float x = 0, float y = 0, GameObject pai = null)
    {
        var objeto = new GameObject(nome);
        objeto.transform.parent = pai?.transform;
        objeto.transform.position = new Vector3(x, y, 0);
        return objeto;
    }

    /// <summary>
    /// A clip holds only its name; the audio components record which clip they were asked to play.
    /// </summary>
    static AudioClip Clip(string nome) => new AudioClip { name = nome };

    /// <summary>
    /// Each call adds another AudioSource to the component's object, so several calls give separate
    /// sources, as on Boss, which gets six.
    /// </summary>
    static AudioSource Fonte(Component componente) => componente.gameObject.AddComponent<AudioSource>();

    static void Menu()
    {
        var jogo = Novo("Menu_Jogo").AddComponent<Menu_Jogo>();
        jogo.botao1 = Fonte(jogo);
        jogo.som = Clip("clique");
        var instrucoes = Novo("Menu_Instrucoes").AddComponent<Menu_Instrucoes>();
        instrucoes.botao2 = Fonte(instrucoes);
        instrucoes.som = Clip("clique");
        Musica();
    }

    /// <summary>
    /// Only Menu and Jogo build a MusicControl, each its own; the other scenes build none.
    /// </summary>
    static void Musica()
    {
        var musica = Novo("MusicControl").AddComponent<MusicControl>();
        musica.inicio = new AudioMixerSnapshot { name = "inicio" };
        musica.jogo = new AudioMixerSnapshot { name = "jogo" };
    }

    static void Instrucoes()
    {
        var instrucoes = Novo("Instrucoes").AddComponent<Instrucoes>();
        instrucoes.botao = Fonte(instrucoes);
        instrucoes.botaoSom = Clip("clique");
    }

    static Jogador NovoJogador()
    {
        // The player starts at x = -8. Its Collider2D is what the touch command passes to
        // OnTriggerEnter2D.
        var objeto = Novo("Jogador", -8);
        objeto.tag = "Player";
        objeto.AddComponent<Collider2D>();
        return objeto.AddComponent<Jogador>();
    }

    /// <summary>
    /// A new Slider runs from 0 to 1 with value 0. Setting maxValue clamps the value, so a bar made
    /// with maximo 100 covers 0 to 100.
    /// </summary>
    static Slider NovaBarra(GameObject objeto, float maximo = 1f)
    {
        var barra = objeto.AddComponent<Slider>();
        barra.maxValue = maximo;
        return barra;
    }

    static void PauseJogo()
    {
        var pause = Novo("PauseJogo").AddComponent<PauseJogo>();
        pause.as1 = Fonte(pause);
        pause.botao = Clip("clique");
    }

    static void Jogo()
    {
        var jogador = NovoJogador();
        var barra = Novo("Barra");
        barra.AddComponent<Barra>().barrinha = NovaBarra(barra);
        var spawn = Novo("SpawnInimigos").AddComponent<SpawnInimigos>();
        // Four spawn points at x = 13 and y = -3, -1, 1 and 3 become children of SpawnInimigos.
        // All are named Spawn, so finding that name gives the one at y = -3.
        spawn.spawns = new[] { -3f, -1f, 1f, 3f }.Select(y => Novo("Spawn", 13, y, spawn.gameObject).transform).ToArray();
        // Each template is taken out of the scene by Engine.Prefab. Instantiate only redirects
        // references that point inside the copied object, so every clone keeps this scene's
        // Jogador as its player.
        spawn.inimigos = new[] { Canhao(jogador), Corrompido(jogador), Escudeiro(jogador) };
        var pontos = Novo("Pontuacao");
        // The Text shares the Pontuacao object, so Tela lists the score under the name Pontuacao.
        pontos.AddComponent<Pontuacao>().texto = pontos.AddComponent<Text>();
        var coragem = Novo("Coragem");
        coragem.AddComponent<Coragem>().barraCoragem = NovaBarra(coragem);
        PauseJogo();
        Musica();
    }

    //Prefab de projetil, só existe em cena quando instanciado
    static Rigidbody2D Tiro<T>(string nome) where T : Component, new()
    {
        // Engine.Prefab only takes the object out of the live list, so the Rigidbody2D added after
        // it still belongs to the template. The shooter keeps that Rigidbody2D, and instantiating
        // it copies the whole object.
        var tiro = Novo(nome);
        tiro.AddComponent<Collider2D>();
        tiro.AddComponent<T>();
        Engine.Prefab(tiro);
        return tiro.AddComponent<Rigidbody2D>();
    }

    static GameObject Canhao(Jogador jogador)
    {
        var objeto = Novo("Canhao");
        objeto.AddComponent<Collider2D>();
        objeto.AddComponent<AudioSource>();
        var canhao = objeto.AddComponent<Canhao>();
        // This second AudioSource goes into tiroSom; GetComponent<AudioSource> on the object still
        // returns the first one, added above.
        canhao.tiroSom = Fonte(canhao);
        canhao.som = Clip("tiro");
        canhao.tiro = Tiro<TiroScript>("TiroScript");
        // The spawn point is created as a child while Canhao is at the origin, so its local offset
        // is -0.5 and each clone's spawn point sits half a unit left of that clone.
        canhao.tiroSpawn = Novo("tiroSpawn", -0.5f, 0, objeto).transform;
        canhao.Cooldown = 2;
        canhao.player = jogador;
        // Prefab also removes the children, here tiroSpawn. The TiroScript template is not a child
        // and was removed on its own.
        return Engine.Prefab(objeto);
    }

    static GameObject Corrompido(Jogador jogador)
    {
        var objeto = Novo("Corrompido");
        objeto.AddComponent<Collider2D>();
        objeto.AddComponent<AudioSource>();
        objeto.AddComponent<Corrompido>().player = jogador;
        return Engine.Prefab(objeto);
    }

    static GameObject Escudeiro(Jogador jogador)
    {
        var objeto = Novo("Escudeiro");
        objeto.AddComponent<Collider2D>();
        var escudeiro = objeto.AddComponent<Escudeiro>();
        // The gesture sits on the enemy's own object, where the flick command looks for it, as in
        // "flick Escudeiro(Clone)".
        escudeiro.flick = objeto.AddComponent<FlickGesture>();
        escudeiro.escudo = Novo("escudo", 0, 0, objeto);
        Novo("animacao", 0, 0, objeto).AddComponent<Animator>();
        escudeiro.as1 = Fonte(escudeiro);
        escudeiro.idle = Clip("idle");
        escudeiro.as2 = Fonte(escudeiro);
        escudeiro.escudoSom = Clip("escudo");
        escudeiro.player = jogador;
        return Engine.Prefab(objeto);
    }

    static void Pause()
    {
        var cena = Novo("PauseCena").AddComponent<PauseCena>();
        // The panel is a child, so it is active only while PauseCena's object is, and Tela shows
        // its text only then.
        cena.pause = Novo("painel", 0, 0, cena.gameObject);
        cena.pause.AddComponent<Text>().text = "Jogo pausado";
        cena.as1 = Fonte(cena);
        cena.botao = Clip("clique");
    }

    static GameObject Inativo(string nome)
    {
        // Objects made inactive are skipped by Wake at load, by GameObject.Find and by Tela; a
        // later SetActive(true) sends them OnEnable.
        var objeto = Novo(nome);
        objeto.SetActive(false);
        return objeto;
    }

    static void Boss()
    {
        // In the Boss scene, one player object carries both Jogador and JogadorBoss.
        NovoJogador().gameObject.AddComponent<JogadorBoss>();
        var objeto = Novo("Boss", 15);
        var boss = objeto.AddComponent<Boss>();
        Novo("animacao", 0, 0, objeto).AddComponent<Animator>();
        boss.cuspe = Tiro<TiroBoss>("TiroBoss");
        // cuspeSpawn is a child of Boss at world (12, 1). braco and the three bracoSpawn points at
        // x = 17.8 are top-level objects and do not move with Boss.
        boss.cuspeSpawn = Novo("cuspeSpawn", 12, 1, objeto).transform;
        boss.braco = Novo("braco", 17.8f);
        boss.bracoSpawn = new[] { -3f, 0f, 3f }.Select(y => Novo("bracoSpawn", 17.8f, y).transform).ToArray();
        boss.aviso = Inativo("aviso");
        // The field gets the Camera component, not the object; the object stays inactive until
        // something enables it.
        boss.tentaculo = Inativo("tentaculo").AddComponent<Camera>();
        boss.machucado = Enumerable.Range(1, 4).Select(i => Inativo("machucado" + i)).ToArray();
        // The four flick targets are active top-level objects named flick1 to flick4, reachable
        // with commands such as "flick flick1".
        var flicks = Enumerable.Range(1, 4).Select(i => Novo("flick" + i).AddComponent<FlickGesture>()).ToArray();
        (boss.flick1, boss.flick2, boss.flick3, boss.flick4) = (flicks[0], flicks[1], flicks[2], flicks[3]);
        (boss.as1, boss.as2, boss.as3, boss.as4, boss.as5, boss.as6) = (Fonte(boss), Fonte(boss), Fonte(boss), Fonte(boss), Fonte(boss), Fonte(boss));
        boss.idle = new[] { Clip("fala1"), Clip("fala2") };
        (boss.cuspeSom, boss.cansadoSom, boss.tentaculoSom, boss.corte, boss.destroiTudo) = (Clip("cuspe"), Clip("cansado"), Clip("tentaculo"), Clip("corte"), Clip("destroiTudo"));
        var vida = Novo("BarraVidaBoss");
        // The chained assignment gives Boss and BarraVidaBoss the same Slider, ranging from 0 to
        // 100.
        boss.barraBoss = vida.AddComponent<BarraVidaBoss>().barraBoss = NovaBarra(vida, 100);
        var pontos = Novo("PontuacaoBoss");
        pontos.AddComponent<PontuacaoBoss>().textoP = pontos.AddComponent<Text>();
        PauseJogo();
    }

    static void Final(bool scriptsFinal)
    {
        var objeto = Novo("GameOver");
        objeto.AddComponent<GameOver>().texto = objeto.AddComponent<Text>();
        if (scriptsFinal)
        {
            // DontDestroyOnLoad marks the object so single loads skip it; each load of Final or
            // Final Ruim 1 adds another one.
            Object.DontDestroyOnLoad(Novo("Scripts Final"));
        }
    }
}
