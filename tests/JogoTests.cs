/*
 * Runs xUnit tests that drive the game through Engine and Programa and then check static game
 * state, loaded scenes and cloned objects. Abrir registers the scenes and starts one of them.
 * Fazer sends text commands: an object and one of its methods, or wait, touch and flick. Achar and
 * Gerar read objects from the loaded scene, so they only work after Abrir. Statics such as
 * Pontuacao.pontuacao, Jogador.vidas and Barra.stageClear are shared by all tests, so the tests
 * run one at a time.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

// Os testes dividem as estáticas do jogo e do motor: nenhum roda em paralelo
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JogoTests
{
    /// <summary>
    /// Scenes are registered again before every start, and one Engine.Step runs before the test
    /// looks anything up.
    /// </summary>
    static void Abrir(string cena)
    {
        Cenas.Registrar();
        Engine.Start(cena);
        Engine.Run(Engine.Step);
    }

    /// <summary>
    /// Commands run in the given order, and each one finishes before the next starts. So in "X
    /// Morte", "wait 0.1" the 0.1 s death delay has passed before the assertions.
    /// </summary>
    static void Fazer(params string[] comandos)
    {
        foreach (var comando in comandos)
        {
            Programa.Executar(comando);
        }
    }

    /// <summary>
    /// GameObject.Find returns null when no active object has that name, so a wrong name fails with
    /// a NullReferenceException instead of an assertion.
    /// </summary>
    static T Achar<T>(string nome) where T : class => GameObject.Find(nome).GetComponent<T>();

    /// <summary>
    /// Scenes are joined with ", ", so a paused game reads "Jogo, Pause".
    /// </summary>
    static string Cena() => string.Join(", ", Engine.LoadedScenes);

    /// <summary>
    /// Unity gives copies made by Instantiate the "(Clone)" suffix, so Gerados("Canhao") matches
    /// "Canhao(Clone)".
    /// </summary>
    static List<GameObject> Gerados(string nome) => Engine.Objects.Where(o => o.name == nome + "(Clone)").ToList();

    // Um inimigo do SpawnInimigos no primeiro ponto, com o spawn desligado para que seja o único
    static GameObject Gerar(int inimigo)
    {
        var spawn = Engine.Objects.First(o => o.name == "SpawnInimigos").GetComponent<SpawnInimigos>();
        spawn.gameObject.SetActive(false);
        // Index 0 is the Canhao, 1 the Corrompido and 2 the Escudeiro, as the tests below use
        // them.
        return Object.Instantiate(spawn.inimigos[inimigo], spawn.spawns[0].position, Quaternion.identity);
    }

    // Um inimigo morto soma seus pontos e uma morte na Coragem, e some 0.1 s depois
    static void Morreu(string inimigo, int pontos)
    {
        // The check is exact, so the kill must be the first scoring event since the scene opened.
        Assert.Equal(pontos, Pontuacao.pontuacao);
        Assert.Equal(1, Coragem.inimMortos);
        Assert.Empty(Gerados(inimigo));
    }

    [Fact]
    public void Menu_JogarCarregaOJogoEInstrucoesEsperaOClique()
    {
        Abrir("Menu");
        var instrucoes = Achar<Menu_Instrucoes>("Menu_Instrucoes");
        Fazer("Menu_Instrucoes BotaoInstrucoes");
        // Unlike BotaoJogo, the instructions button leaves Menu_Jogo.jogo false and switches scene
        // only after about 0.4 s, once the click sound has played.
        Assert.False(Menu_Jogo.jogo);
        Assert.Same(instrucoes.som, instrucoes.botao2.lastOneShot);
        Assert.Equal("Menu", Cena());
        Fazer("wait 0.4");
        Assert.Equal("Instrucoes", Cena());

        Abrir("Menu");
        var jogo = Achar<Menu_Jogo>("Menu_Jogo");
        Fazer("Menu_Jogo BotaoJogo");
        Assert.True(Menu_Jogo.jogo);
        Assert.Same(jogo.som, jogo.botao1.lastOneShot);
        Assert.Equal("Jogo", Cena());
    }

    [Fact]
    public void Instrucoes_CadaBotaoCarregaSuaPaginaDepoisDoClique()
    {
        Abrir("Instrucoes");
        // Each page leads to the next and the last goes back to Menu. Instrucoes is looked up on
        // every pass because each page loads a new one.
        foreach (var (metodo, cena) in new[] { ("telaInstrucoes2", "Instrucoes2"), ("telaInstrucoes3", "Instrucoes3"), ("telaInstrucoes", "Instrucoes"), ("menu", "Menu") })
        {
            var anterior = Cena();
            var instrucoes = Achar<Instrucoes>("Instrucoes");
            Fazer("Instrucoes " + metodo);
            Assert.Same(instrucoes.botaoSom, instrucoes.botao.lastOneShot);
            Assert.Equal(anterior, Cena());
            Fazer("wait 0.4");
            Assert.Equal(cena, Cena());
        }
    }

    [Fact]
    public void Barra_SegueOTempoEChamaOBossAos100Segundos()
    {
        Abrir("Jogo");
        var barra = Achar<Slider>("Barra");
        Fazer("wait 50");
        // The slider follows seconds, checked to one decimal place. At 100 s stageClear is set and
        // Boss loads.
        Assert.Equal(50, barra.value, 1);
        Assert.False(Barra.stageClear);
        Fazer("wait 50");
        Assert.True(Barra.stageClear);
        Assert.Equal("Boss", Cena());
    }

    [Fact]
    public void SpawnInimigos_NuncaRepeteInimigoNemPontoEParaComOEstagioCompleto()
    {
        Abrir("Jogo");
        var nascidos = new List<GameObject>();
        for (int i = 0; i < 60; i++)
        {
            Fazer("wait 1");
            // Shots are excluded, and the Contains check counts each clone once across the 60
            // one-second waits.
            nascidos.AddRange(Engine.Objects.Where(o => o.name.EndsWith("(Clone)") && !o.name.StartsWith("Tiro") && !nascidos.Contains(o)));
        }
        // About one enemy every five seconds gives 11 or 12 in 60 s.
        Assert.InRange(nascidos.Count, 11, 12);
        for (int i = 1; i < nascidos.Count; i++)
        {
            // Neighbouring spawns must differ both in enemy type and in spawn point height.
            Assert.NotEqual(nascidos[i - 1].name, nascidos[i].name);
            Assert.NotEqual(nascidos[i - 1].transform.position.y, nascidos[i].transform.position.y);
        }

        Barra.stageClear = true;
        // Objects added after this count sit past index vivos. Once the stage is clear, only shots
        // may appear there.
        int vivos = Engine.Objects.Count;
        Fazer("wait 10");
        Assert.DoesNotContain(Engine.Objects.Skip(vivos), o => !o.name.StartsWith("Tiro"));
    }

    [Fact]
    public void Canhao_AtiraSoAEsquerdaDe10e5ACadaCooldownEValeCinquentaPontos()
    {
        Abrir("Jogo");
        var canhao = Gerar(0);
        Fazer("wait 2.2");
        // The Canhao starts at x 13 and moves 1.1 units a second. At 2.2 s it is at 13 − 2.42 =
        // 10.58, still right of 10.5, so there is no shot yet. At 2.3 s it is at 10.47 and fires.
        Assert.Equal(13 - 1.1f * 2.2f, canhao.transform.position.x, 1);
        Assert.Empty(Gerados("TiroScript"));
        Fazer("wait 0.1");
        Assert.Single(Gerados("TiroScript"));
        // The next shot comes between 1.8 s and 2.1 s after the first.
        Fazer("wait 1.8");
        Assert.Single(Gerados("TiroScript"));
        Fazer("wait 0.3");
        Assert.Equal(2, Gerados("TiroScript").Count);

        Fazer("Canhao(Clone) Morte", "wait 0.1");
        Morreu("Canhao", 50);
    }

    [Fact]
    public void Corrompido_AndaDoisPorSegundoEValeCincoPontos()
    {
        Abrir("Jogo");
        var corrompido = Gerar(1);
        Fazer("wait 1");
        // It moves 2 units a second: 13 − 2 = 11 after one second.
        Assert.Equal(11, corrompido.transform.position.x, 1);
        Fazer("Corrompido(Clone) Morte", "wait 0.1");
        Morreu("Corrompido", 5);
    }

    [Fact]
    public void Escudeiro_IgnoraFlickComEscudoEMorreNoFlickSemEscudo()
    {
        Abrir("Jogo");
        var escudeiro = Gerar(2);
        Fazer("wait 1");
        // The Escudeiro moves 0.8 a second: 13 − 0.8 = 12.2.
        Assert.Equal(12.2f, escudeiro.transform.position.x, 1);
        Fazer("flick Escudeiro(Clone)", "wait 0.2");
        // While the shield is up, a flick neither destroys it nor scores.
        Assert.Single(Gerados("Escudeiro"));
        Assert.Equal(0, Pontuacao.pontuacao);

        Fazer("Escudeiro(Clone) PerdeEscudo");
        Assert.False(escudeiro.GetComponent<Escudeiro>().escudo.activeSelf);
        Assert.True(escudeiro.transform.GetComponentInChildren<Animator>().GetBool("SemEscudo"));
        Fazer("flick Escudeiro(Clone)", "wait 0.1");
        Morreu("Escudeiro", 15);
    }

    [Fact]
    public void Hits_InimigoTiroECuspeCustamUmaVidaEZeroVidasLevaAoFinalRuim()
    {
        Abrir("Boss");
        // By 12.2 s the boss has fired. Touching the shot takes lives from 3 to 2 and destroys the
        // shot.
        Fazer("wait 12.2", "touch TiroBoss(Clone)");
        Assert.Equal(2, Jogador.vidas);
        Assert.Empty(Gerados("TiroBoss"));

        Abrir("Jogo");
        Gerar(0);
        Fazer("touch Canhao(Clone)");
        // Reopening Jogo gives the player 3 lives again, so touching the enemy leaves 2.
        Assert.Equal(2, Jogador.vidas);
        // Waiting 2.5 s lets the Canhao fire its first shot, at about 2.3 s.
        Fazer("wait 2.5", "touch TiroScript(Clone)");
        Assert.Equal(1, Jogador.vidas);
        Assert.Empty(Gerados("TiroScript"));
        // The third hit reaches zero lives, and the bad ending has loaded 0.02 s later.
        Fazer("touch Canhao(Clone)", "wait 0.02");
        Assert.Equal(0, Jogador.vidas);
        Assert.Equal("Final Ruim 1", Cena());
    }

    [Fact]
    public void Pontuacao_MostraESalvaOTotalQueOBossMostra()
    {
        Abrir("Jogo");
        Gerar(1);
        Fazer("Corrompido(Clone) Morte", "wait 0.1");
        Assert.Equal("Pontos: 5", Achar<Text>("Pontuacao").text);
        Assert.Equal(5, PlayerPrefs.GetInt("Total"));
        // Loading Boss without Abrir keeps the running total, so the boss screen must show the
        // same 5 points.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Boss");
        Fazer("wait 0.04");
        Assert.Equal("Pontos: 5", Achar<Text>("PontuacaoBoss").text);
    }

    [Fact]
    public void Coragem_CincoInimigosMortosLigamACoragemEOJogadorNaoPerdeVida()
    {
        Abrir("Jogo");
        for (int i = 0; i < 5; i++)
        {
            // Courage stays off through the first four kills and turns on at the fifth.
            Assert.False(Jogador.coragemAtivado);
            Gerar(1);
            Fazer("Corrompido(Clone) Morte", "wait 0.1");
        }
        Assert.Equal(5, Achar<Slider>("Coragem").value);
        Assert.True(Jogador.coragemAtivado);
        Assert.False(Jogador.levaHit);
        Gerar(1);
        Fazer("touch Corrompido(Clone)");
        // With courage on, touching an enemy leaves all 3 lives.
        Assert.Equal(3, Jogador.vidas);
    }

    [Fact]
    public void Boss_PassaPorIdleBatidaCuspidaPrisaoECansado()
    {
        Abrir("Boss");
        var boss = Achar<Boss>("Boss");
        // The intro animation ends between 2.9 s and 3.1 s. By 4.6 s an idle clip is playing.
        Fazer("wait 2.9");
        Assert.True(JogadorBoss.onIntroAnim);
        Fazer("wait 0.2");
        Assert.False(JogadorBoss.onIntroAnim);
        Fazer("wait 1.5");
        Assert.True(boss.as1.isPlaying);
        Assert.Contains(boss.as1.clip, boss.idle);

        // The warning is shown at 7.6 s and hidden at 8.6 s, by which time the arm has moved from
        // x 17.8.
        Fazer("wait 3");
        Assert.True(boss.aviso.activeSelf);
        Fazer("wait 1");
        Assert.False(boss.aviso.activeSelf);
        Assert.NotEqual(17.8f, boss.braco.transform.position.x);

        // Fora da Prisão o flick não corta e fora do Cansado o toque não tira vida
        Fazer("flick flick1", "Boss bateBoss");
        Assert.False(boss.machucado[0].activeSelf);
        Assert.Equal(100, Boss.vidaBoss);

        // At 16.6 s the spit attack has fired five shots. At 18.6 s the tentacle of the prison
        // phase is active, and four flicks cut every part.
        Fazer("wait 8");
        Assert.Equal(5, Gerados("TiroBoss").Count);
        Fazer("wait 2");
        Assert.True(boss.tentaculo.gameObject.activeSelf);
        Fazer("flick flick1", "flick flick2", "flick flick3", "flick flick4");
        Assert.All(boss.machucado, m => Assert.True(m.activeSelf));

        // At 24.6 s the boss is tired. A hit takes 1 of 100 boss life, and the player keeps 3
        // lives because every part was cut.
        Fazer("wait 6", "Boss bateBoss");
        Assert.Equal(3, JogadorBoss.vidasP);
        Assert.Equal(99, Boss.vidaBoss);
        Assert.Equal(99, Achar<Slider>("BarraVidaBoss").value);
        Fazer("wait 5");
        Assert.True(boss.as1.isPlaying);

        // A Prisão seguinte sem cortes custa uma vida
        Fazer("wait 20");
        Assert.Equal(2, JogadorBoss.vidasP);
    }

    [Fact]
    public void Boss_VidaZeroChamaOFinalUmaVezEVidasPZeroOFinalRuim()
    {
        Abrir("Boss");
        // At 24.5 s the boss is tired, so all 100 hits count and bring the bar to 0.
        Fazer("wait 24.5");
        for (int i = 0; i < 100; i++)
        {
            Fazer("Boss bateBoss");
        }
        Assert.Equal(0, Achar<Slider>("BarraVidaBoss").value);
        // The good ending loads between 1.9 s and 2.1 s after the last hit.
        Fazer("wait 1.9");
        Assert.Equal("Boss", Cena());
        Fazer("wait 0.2");
        Assert.Equal("Final", Cena());
        var final = GameObject.Find("GameOver");
        Fazer("wait 3");
        // The same GameOver object 3 s later shows the ending was loaded only once.
        Assert.Same(final, GameObject.Find("GameOver"));

        Abrir("Boss");
        // With no cuts, each prison phase costs a life: after 72 s one life is left, and by 74 s
        // the bad ending has loaded.
        Fazer("wait 72");
        Assert.Equal(1, JogadorBoss.vidasP);
        Fazer("wait 2");
        Assert.Equal("Final Ruim 1", Cena());
    }

    [Fact]
    public void Pause_ParaOTempoVoltaEPausaDeNovoNoJogoSeguinte()
    {
        Abrir("Jogo");
        Fazer("PauseJogo Pause", "wait 1");
        Assert.Equal("Jogo, Pause", Cena());
        Assert.Equal(0, Time.timeScale);
        Assert.True(GameObject.Find("PauseCena").GetComponent<PauseCena>().pause.activeSelf);
        // With timeScale at 0, the 1 s wait does not move the bar, which stays near 0.02.
        Assert.Equal(0.02f, Achar<Slider>("Barra").value, 2);

        Fazer("PauseCena VoltaJogo");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Achar<PauseCena>("PauseCena").pause.activeSelf);
        // Going from pause to the menu and into a new game must still let the game pause again.
        Fazer("PauseJogo Pause", "PauseCena VoltaMenu", "Menu_Jogo BotaoJogo", "wait 0.02", "PauseJogo Pause");
        Assert.Equal("Jogo, Pause", Cena());
        Assert.True(Achar<PauseCena>("PauseCena").pause.activeSelf);
    }

    [Fact]
    public void Finais_MostramOTotalEViramAsPaginas()
    {
        Abrir("Final Ruim 1");
        // Total is set after the scene opens, and the text is read after a 0.02 s wait. So the
        // ending shows whatever Total holds by then.
        PlayerPrefs.SetInt("Total", 55);
        Fazer("wait 0.02");
        Assert.Equal("55 pontos", Achar<Text>("GameOver").text);
        Fazer("GameOver FinalRuim2", "GameOver FinalRuim3", "GameOver VoltaMenu");
        Assert.Equal("Menu", Cena());
        // Going back to the menu removes the ending's script object. Turning pages keeps it, as
        // checked below.
        Assert.Null(GameObject.Find("Scripts Final"));

        Abrir("Final");
        Fazer("GameOver FinalBom3", "GameOver FinalBom2");
        Assert.Equal("Final Bom 1", Cena());
        Assert.NotNull(GameObject.Find("Scripts Final"));
        Fazer("GameOver VoltaJogo");
        Assert.Equal("Jogo", Cena());
        // VoltaJogo sets the static jogo flag as BotaoJogo does.
        Assert.True(Menu_Jogo.jogo);
        Assert.Null(GameObject.Find("Scripts Final"));
    }

    [Fact]
    public void MusicControl_JogoEnquantoJogaInicioNoMenu()
    {
        Menu_Jogo.jogo = false; //Como ao abrir o programa
        Abrir("Menu");
        Assert.Same(Achar<MusicControl>("MusicControl").inicio, AudioMixerSnapshot.current);
        // The menu snapshot fades in over 60 / 128 = 0.46875 s.
        Assert.Equal(60 / 128f, AudioMixerSnapshot.current.transitionTime);
        Fazer("Menu_Jogo BotaoJogo", "wait 0.02");
        Assert.Same(Achar<MusicControl>("MusicControl").jogo, AudioMixerSnapshot.current);
        // Leaving the game through the pause menu switches the mixer back to the inicio snapshot.
        Fazer("PauseJogo Pause", "PauseCena VoltaMenu", "wait 0.02");
        Assert.Same(Achar<MusicControl>("MusicControl").inicio, AudioMixerSnapshot.current);
    }
}
