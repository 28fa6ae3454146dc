/*
 * Builds the rows of a song list shown by an EnhancedScroller and answers the scroller's delegate
 * calls for those rows. On the first run of song data setup version 5, Start unlocks songs by star
 * rules and loads the all-songs tab. loadListSong fills listSongs for a tab and may insert one
 * notice row. GetCellView, GetCellViewSize and GetNumberOfCells then read that list and
 * noticeIndex. OnDisable saves the scroll position, so reloadData can rebuild the list and return
 * to it. Previous and next songs are found by the order of songData.listSong.
 */
using System;
using System.Collections.Generic;
using EnhancedUI;
using UnityEngine.UI;
using UnityEngine;
using EnhancedUI.EnhancedScroller;

public class ListSongController : MonoBehaviour, IEnhancedScrollerDelegate
{
    /// <summary>
    /// Tab values passed to loadListSong and kept in currentTab. Any other value, such as the
    /// starting 0 of currentTab, matches no case and leaves the list empty.
    /// </summary>
    public const int ALL_SONGS = 1;
    public const int FAVOURITE_SONGS = 2;
    /// <summary>
    /// Rows for the scroller in display order. In the all-songs tab this can hold one placeholder
    /// Song with id text_notice besides the real songs.
    /// </summary>
    public List<Song> listSongs = new List<Song>();
    public EnhancedScroller scroller;
    public SongUI songPrefab;
    public SongUI textNoticeSongPrefab;
    public SongData songData;
    public int currentTab = 0;
    /// <summary>
    /// First visible data index, saved by OnDisable and used by reloadData.
    /// </summary>
    private int lastDataIndex = 0;
    /// <summary>
    /// Row index of the notice placeholder in listSongs. The value 9999 means there is no notice,
    /// and loadListSong resets it on each load.
    /// </summary>
    private int noticeIndex = 9999;

    void Start()
    {
        if (songData == null)
        {
            songData = GameStatic.ins.songData;
        }

        // Editor-only shuffle log. It runs before setup and changes no data.
        if (Application.isEditor && GameConfig.AUTO_PLAY)
        {
            RandomListSong();
        }

        // Setup runs once per data version. After setupStatusListSong(5) records it, later starts
        // skip this whole block and do not load the list here.
        if (!GameStatic.ins.isSetupStatusListSong(5))
        {
            Debug.Log("Song Data Update Now from version : " + PlayerPrefs.GetInt("setup_song_data_version", 0) + " to version " + 5);
            GameStatic.ins.setupStatusListSong(5);
            if (songData == null)
            {
                Debug.LogError("Song Data is null");
            }
            else
            {
                // Walks songs in songData order. A song gets status 1 (the value the ad unlock in
                // SongUI also sets) when it is one of the three default ids or already has two or
                // more stars. Otherwise it gets status 1 when the song just before it has two or
                // more stars. For example, with song 4 at two stars, song 5 is unlocked.
                foreach (Song song in songData.listSong)
                {
                    //Unlock default songs
                    if (CommonFunction.checkArrayContainString(listSongIdsDefaultUnlock, song.id) || GameStatic.getHighScoreStar(song.id) >= 2)
                    {
                        GameStatic.ins.setSongStatus(song.id, 1);
                    }
                    //Unlock if prev song has highscore >= 2
                    else
                    {
                        // getPreviousSong returns null for the first song and for unknown ids, and
                        // in both cases the song keeps its status.
                        Song prevSong = getPreviousSong(song.id);
                        if (prevSong != null && GameStatic.getHighScoreStar(prevSong.id) >= 2)
                        {
                            GameStatic.ins.setSongStatus(song.id, 1);
                        }
                    }
                }
                Debug.Log("Set up song data success, num song " + songData.listSong.Count);
                loadListSong(ALL_SONGS);
            }
        }
    }

    void OnDisable()
    {
        // Saved here because reloadData jumps back near this row after a rebuild.
        lastDataIndex = scroller.StartDataIndex;
    }

    /// <summary>
    /// Song ids in list order. This order decides the previous song used for unlocking and which
    /// songs are the default unlocks. Each id is listed once.
    /// </summary>
    public static string[] listSongIds = {
		"one-direction_what-makes-you-beautiful",
"one-direction_one-thing",
"one-direction_forever-young",
"one-direction_they-dont-know-about-us",
"one-direction_little-things",
"one-direction_i-want",
"one-direction_more-than-this",
"one-direction_live-while-were-young",
"one-direction_moments",
"one-direction_kiss-you",
"one-direction_best-song-ever",
"one-direction_gotta-be-you",
"one-direction_story-of-my-life",
"one-direction_one-way-or-another",
"one-direction_you-and-i",
"one-direction_over-again",
"one-direction_up-all-night",
"one-direction_na-na-na",
"one-direction_steal-my-girl",
"one-direction_night-changes",
"one-direction_drag-me-down",
"one-direction_18",
"one-direction_fireproof",
"one-direction_midnight-memories",
"one-direction_perfect",
"one-direction_if-i-could-fly",
"one-direction_history",
"one-direction_love-you-goodbye",
"one-direction_infinity",
"one-direction_end-of-the-day",
"one-direction_i-want-to-write-you-a-song",
"bruno-mars_24k-magic",
"bruno-mars_count-on-me",
"bruno-mars_finesse",
"bruno-mars_grenade",
"bruno-mars_it-will-rain",
"bruno-mars_just-the-way-you-are",
"bruno-mars_locked-out-of-heaven",
"bruno-mars_marry-you",
"bruno-mars_thats-what-i-like",
"bruno-mars_the-lazy-song",
"bruno-mars_treasure",
"bruno-mars_versace-on-the-floor",
"bruno-mars_when-i-was-your-man",
"bts_dna",
"bts_mic-drop",
"charlie-puth_one-call-away",
"charlie-puth_we-dont-talk-anymore",
"charlie-puth_attention",
"charlie-puth_how-long",
"charlie-puth_if-you-leave-me-now",
"charlie-puth_change",
"miguel_remember-me",
"coco_la-llorona",
"coco_un-poco-loco",
"despacito",
"drake_gods-plan",
"drake_fake-love",
"drake_hold-on-were-going-home",
"drake_hotline-bling",
"drake_one-dance",
"drake_passionfruit",
"drake_signs",
"drake_take-care",
"demi-lovato_skyscraper",
"demi-lovato_give-your-heart-a-break",
"demi-lovato_let-it-go",
"demi-lovato_heart-attack",
"demi-lovato_fix-a-heart",
"demi-lovato_warrior",
"demi-lovato_angels-among-us",
"demi-lovato_made-in-the-usa",
"demi-lovato_neon-lights",
"demi-lovato_really-dont-care",
"demi-lovato_cool-for-the-summer",
"demi-lovato_confident",
"demi-lovato_stone-cold",
"demi-lovato_sorry-not-sorry",
"ed-sheeran_perfect",
"ed-sheeran_shape-of-you",
"ed-sheeran_thinking-out-loud",
"ed-sheeran_photograph",
"ed-sheeran_afire-love",
"ed-sheeran_all-of-the-stars",
"ed-sheeran_bloodstream",
"ed-sheeran_castle-on-the-hill",
"ed-sheeran_dont",
"ed-sheeran_galway-girl",
"ed-sheeran_give-me-love",
"ed-sheeran_hands-of-gold",
"ed-sheeran_happier",
"ed-sheeran_how-would-you-feel",
"ed-sheeran_i-see-fire",
"ed-sheeran_kiss-me",
"ed-sheeran_lego-house",
"ed-sheeran_one",
"ed-sheeran_save-myself",
"ed-sheeran_sing",
"ed-sheeran_small-bump",
"ed-sheeran_supermarket-flowers",
"ed-sheeran_the-a-team",
"ed-sheeran_the-simpsons-cameo",
"ed-sheeran_touch-and-go",
"fifth-harmony_worth-it",
"fifth-harmony_im-in-love-with-a-monster",
"fifth-harmony_work-from-home",
"fifth-harmony_write-on-me",
"harry-styles_dont-let-me-go",
"harry-styles_sign-of-the-times",
"harry-styles_sweet-creature",
"katy-perry_part-of-me",
"katy-perry_the-one-that-got-away",
"katy-perry_california-gurls",
"katy-perry_firework",
"katy-perry_et",
"katy-perry_last-friday-night",
"katy-perry_wide-awake",
"katy-perry_roar",
"katy-perry_dark-horse",
"katy-perry_birthday",
"katy-perry_unconditionally",
"katy-perry_circle-the-drain",
"katy-perry_walking-on-air",
"katy-perry_rise",
"katy-perry_chained-to-the-rhythm",
"katy-perry_bon-appetit",
"katy-perry_witness",
"justin-bieber_all-around-the-world",
"justin-bieber_all-that-matters",
"justin-bieber_as-long-as-you-love-me",
"justin-bieber_baby",
"justin-bieber_beauty-and-a-beat",
"justin-bieber_boyfriend",
"justin-bieber_company",
"justin-bieber_die-in-your-arms",
"justin-bieber_fa-la-la",
"justin-bieber_friends",
"justin-bieber_heartbreaker",
"justin-bieber_ill-show-you",
"justin-bieber_love-me-like-you-do",
"justin-bieber_love-yourself",
"justin-bieber_mistletoe",
"justin-bieber_never-say-never",
"justin-bieber_nothing-like-us",
"justin-bieber_pray",
"justin-bieber_purpose",
"justin-bieber_she-dont-like-the-lights",
"justin-bieber_sorry",
"justin-bieber_that-should-be-me",
"justin-bieber_the-christmas-song",
"justin-bieber_the-feeling",
"justin-bieber_what-do-you-mean",
"justin-timberlake_mirrors",
"justin-timberlake_suit-tie",
"justin-timberlake_not-a-bad-thing",
"justin-timberlake_cry-me-a-river",
"justin-timberlake_take-back-the-night",
"justin-timberlake_what-goes-around-comes-around",
"justin-timberlake_cant-stop-the-feeling",
"justin-timberlake_say-something",
"justin-timberlake_filthy",
"justin-timberlake_supplies",
"lady-gaga_poker-face",
"lady-gaga_born-this-way",
"lady-gaga_you-and-i",
"lady-gaga_alejandro",
"lady-gaga_paparazzi",
"lady-gaga_the-edge-of-glory",
"lady-gaga_telephone",
"lady-gaga_bad-romance",
"lady-gaga_judas",
"lady-gaga_marry-the-night",
"lady-gaga_applause",
"lady-gaga_do-what-u-want",
"lady-gaga_guy",
"lady-gaga_til-it-happens-to-you",
"lady-gaga_million-reasons",
"lady-gaga_perfect-illusion",
"lady-gaga_joanne",
"lady-gaga_the-cure",
"lady-gaga_angel-down",
"martin-garrix-bebe-rexha_in-the-name-of-love",
"martin-garrix_scared-to-be-lonely",
"martin-garrix_so-far-away",
"martin-garrix_there-for-you",
"michael-jackson_hold-my-hand",
"michael-jackson_we-are-the-world",
"michael-jackson_billie-jean",
"michael-jackson_man-in-the-mirror",
"michael-jackson_love-never-felt-so-good",
"michael-jackson_earth-song",
"michael-jackson_the-lady-in-my-life",
"michael-jackson_you-are-not-alone",
"michael-jackson_heal-the-world",
"michael-jackson_thriller",
"michael-jackson_bad",
"niall-horan_this-town",
"niall-horan_slow-hands",
"niall-horan_too-much-to-ask",
"niall-horan_on-the-loose",
"nicki-minaj_starships",
"nicki-minaj_super-bass",
"nicki-minaj_fly",
"nicki-minaj_right-by-my-side",
"selena-gomez-the-scene_a-year-without-rain",
"selena-gomez_who-says",
"selena-gomez_love-you-like-a-love-song",
"selena-gomez_come-get-it",
"selena-gomez_slow-down",
"selena-gomez_the-heart-wants-what-it-wants",
"selena-gomez_same-old-love",
"selena-gomez_good-for-you",
"selena-gomez_hands-to-myself",
"selena-gomez_me-the-rhythm",
"selena-gomez_wolves",
"selena-gomez_kill-em-with-kindness",
"selena-gomez_bad-liar",
"selena-gomez_fetish",
"selena-gomez_only-you",
"shawn-mendes_stitches",
"shawn-mendes_life-of-the-party",
"shawn-mendes_believe",
"shawn-mendes_treat-you-better",
"shawn-mendes_mercy",
"shawn-mendes_theres-nothing-holdin-me-back",
"shawn-mendes_in-my-blood",
"shawn-mendes_lost-in-japan",
"shawn-mendes_like-this",
"shawn-mendes_understand",
"shawn-mendes_dont-be-a-fool",
"shawn-mendes_ruin",
"shawn-mendes_three-empty-words",
"shakira_waka-waka-this-time-for-africa",
"shakira_dare",
"shakira_cant-remember-to-forget-you",
"shakira_empire",
"shakira_whenever-wherever",
"shakira_try-everything",
"shakira_bicicleta",
"shakira_me-enamore",
"shakira_chantaje",
"shakira_deja-vu",
"taylor-swift_you-belong-with-me",
"taylor-swift_22",
"taylor-swift_all-too-well",
"taylor-swift_back-to-december",
"taylor-swift_bad-blood",
"taylor-swift_begin-again",
"taylor-swift_blank-space",
"taylor-swift_call-it-what-you-want",
"taylor-swift_enchanted",
"taylor-swift_everything-has-changed",
"taylor-swift_eyes-open",
"taylor-swift_fearless",
"taylor-swift_getaway-car",
"taylor-swift_gorgeous",
"taylor-swift_i-knew-you-were-trouble",
"taylor-swift_last-christmas",
"taylor-swift_look-what-you-made-me-do",
"taylor-swift_love-story",
"taylor-swift_mean",
"taylor-swift_mine",
"taylor-swift_new-years-day",
"taylor-swift_ours",
"taylor-swift_out-of-the-woods",
"taylor-swift_ready-for-it",
"taylor-swift_red",
"taylor-swift_sad-beautiful-tragic",
"taylor-swift_safe-sound",
"taylor-swift_shake-it-off",
"taylor-swift_sparks-fly",
"taylor-swift_speak-now",
"taylor-swift_state-of-grace",
"taylor-swift_style",
"taylor-swift_sweeter-than-fiction",
"taylor-swift_teardrops-on-my-guitar",
"taylor-swift_the-story-of-us",
"taylor-swift_the-way-i-loved-you",
"taylor-swift_we-are-never-ever-getting-back-together",
"taylor-swift_white-horse",
"taylor-swift_wildest-dreams",
"zayn_i-dont-wanna-live-forever",
"the-greatest-showman_never-enough",
"the-greatest-showman_a-million-dreams",
"the-greatest-showman_from-now-on",
"the-greatest-showman_rewrite-the-stars",
"the-greatest-showman_the-greatest-show",
"the-greatest-showman_this-is-me",
"the-greatest-showman_tightrope",
"the-weeknd_earned-it",
"the-weeknd_cant-feel-my-face",
"the-weeknd_the-hills",
"the-weeknd_tell-your-friends",
"the-weeknd_in-the-night",
"the-weeknd_starboy",
"the-weeknd_i-feel-it-coming",
"the-weeknd_party-monster",
"the-weeknd_pray-for-me",
"the-weeknd_call-out-my-name",
"the-weeknd_sidewalks",
"tokyo-ghoul_unravel",
"tokyo-ghoul_glassy-sky",
"tokyo-ghoul_kisetsu-wa-tsugitsugi-shindeiku",
"tokyo-ghoul_asphyxia",
"tokyo-ghoul_half",
"rihanna_unfaithful",
"rihanna_california-king-bed",
"rihanna_we-found-love",
"rihanna_diamonds",
"rihanna_stay",
"rihanna_love-the-way-you-lie-part-2",
"rihanna_only-girl",
"rihanna_umbrella",
"rihanna_you-da-one",
"rihanna_whats-my-name",
"rihanna_where-have-you-been",
"rihanna_what-now",
"rihanna_four-five-seconds",
"rihanna_rude-boy",
"rihanna_work",
"rihanna_american-oxygen",
"rihanna_close-to-you",
"rihanna_kiss-it-better",
"rihanna_nothing-is-promised",
"rihanna_love-on-the-brain",
"rihanna_sledgehammer",
"wolfgang-amadeus-mozart_twinkle-twinkle-little-star",
"johann-pachelbel_pachelbels-canon",
"ludwig-van-beethoven_fur-elise",
"ludwig-van-beethoven_moonlight-sonata-3rd-movement",
"ludwig-van-beethoven_moonlight-sonata",
"ludwig-van-beethoven_ode-to-joy",
"ludwig-van-beethoven_symphony-no-5",
"wolfgang-amadeus-mozart_eine-kleine-nachtmusik",
"wolfgang-amadeus-mozart_sonata-no16-k545-1st-movement",
"wolfgang-amadeus-mozart_sonata-no16-k545-2nd-movement",
"wolfgang-amadeus-mozart_turkish-march",
"zayn_i-wont-mind",
"zayn_pillowtalk",
"zayn_its-you",
"zayn_like-i-would",
"zayn_dusk-till-dawn",
"zayn_fool-for-you",
"zayn_let-me",
"zayn_still-got-time",
"adele_someone-like-you",
"adele_rolling-in-the-deep",
"adele_set-fire-to-the-rain",
"adele_turning-tables",
"adele_skyfall",
"adele_make-you-feel-my-love",
"adele_hometown-glory",
"adele_hello",
"adele_one-and-only",
"adele_rumor-has-it",
"adele_when-we-were-young",
"adele_all-i-ask",
"adele_water-under-the-bridge",
"adele_remedy",
"adele_love-in-the-dark",
"adele_send-my-love",
"alan-walker_faded",
"alan-walker_alone",
"alan-walker_sing-me-to-sleep",
"alan-walker_the-spectre",
"alan-walker_all-falls-down",
"alan-walker_tired",
"alan-walker_routine",
"ariana-grande_the-way",
"ariana-grande_one-last-time",
"ariana-grande_almost-is-never-enough",
"ariana-grande_problem",
"ariana-grande_break-free",
"ariana-grande_love-me-harder",
"ariana-grande_baby-i",
"ariana-grande_focus",
"ariana-grande_dangerous-woman",
"ariana-grande_winter-things",
"ariana-grande_into-you",
"ariana-grande_let-me-love-you",
"ariana-grande_moonlight",
"ariana-grande_beauty-and-the-beast",
"ariana-grande_side-to-side",
"ariana-grande_best-mistake",
"britney-spears_criminal",
"britney-spears_ooh-la-la",
"britney-spears_everytime",
"britney-spears_till-the-world-ends",
"britney-spears_hold-it-against-me",
"britney-spears_work-bitch",
"britney-spears_pretty-girls",
"britney-spears_slumber-party",
"britney-spears_make-me",
"jason-derulo_colors",
"knaan_wavin-flag",
	};

    /// <summary>
    /// Static fields initialise in textual order, so this array must stay below listSongIds. It
    /// takes the first three ids, which the setup in Start unlocks.
    /// </summary>
    public static string[] listSongIdsDefaultUnlock = {
        listSongIds[0],
        listSongIds[1],
        listSongIds[2]
    };

    /// <summary>
    /// Rebuilds songData from listSongIds. The old entries are cleared and one song is added per
    /// id, in array order, with name and singer read through a LevelData made from that id. The
    /// resulting order is the one that getPreviousSong, getNextSong and the unlock rules use.
    /// </summary>
    public static void UpdateNewSongData(ref SongData songData)
    {
        songData.ClearData();
        for (int i = 0; i < listSongIds.Length; i++)
        {
            Debug.Log("Load song " + listSongIds[i]);
            var levelData = new LevelData(listSongIds[i]);
            songData.AddSong(levelData.songName, levelData.singer, listSongIds[i]);
        }
    }

    /// <summary>
    /// Rebuilds listSongs for the given tab, gives the scroller this controller as its delegate and
    /// reloads it. With jumpToIndex, the all-songs tab jumps near the first locked song; the
    /// favourites tab jumps to the top, because firstLockSong stays 0 there.
    /// </summary>
    public void loadListSong(int listSongType, bool jumpToIndex = true)
    {
        currentTab = listSongType;
        if (songData == null)
        {
            songData = GameStatic.ins.songData;
        }
        listSongs.Clear();
        // Reset so that a favourites load, or an all-songs load without a notice, leaves no row
        // sized or numbered as the notice.
        noticeIndex = 9999;
        int firstLockSong = 0;
        switch (listSongType)
        {
            case ALL_SONGS:
                // Stays -1 until the notice is placed, so at most one notice row is added, and
                // song 0 never gets one because of the i > 0 test.
                int indexLock = -1;
                for (int i = 0; i < songData.listSong.Count; i++)
                {
                    Song song = songData.listSong[i];
                    if (indexLock == -1 && i > 0)
                    {
                        int star = GameStatic.getHighScoreStar(song.id);
                        // Three ads unlock a song. The same three appears in GetCellView and
                        // SongUI.viewAdsToUnlock, so all three places must change together.
                        int numAdsRemain = 3 - GameStatic.ins.getNumberAdsOfSong(song.id);
                        bool isUnlock = GameStatic.ins.isSongUnlock(song.id);
                        // A notice goes before the first song that is not unlocked, has under two
                        // stars, still has ads left to watch, and follows a song with under two
                        // stars. Before the insert, listSongs holds one row per earlier song, so
                        // the notice lands at index i. For example, with songs 0 to 4 and song 3
                        // the first to match, the rows are s0, s1, s2, notice, s3, s4, and
                        // noticeIndex is 3.
                        if(!isUnlock && star < 2 && numAdsRemain > 0 && GameStatic.getHighScoreStar(songData.listSong[i - 1].id) < 2){
                            indexLock = i;
                            noticeIndex = i;
                            listSongs.Add(new Song("text_notice", string.Empty,string.Empty,false));   
                        }
                    }

                    listSongs.Add(song);

                }
                // This is an index into songData. When a notice sits earlier in the list, the
                // matching listSongs index is one higher.
                firstLockSong = getFirstSongLock();
                break;
            // Favourites keep songData order. Contains compares Song references, so the same
            // object listed twice is added only once.
            case FAVOURITE_SONGS:
                foreach (Song item in songData.listSong)
                {
                    if (GameStatic.ins.isFavoriteSong(item.id) && !listSongs.Contains(item))
                    {
                        listSongs.Add(item);
                    }
                }
                break;
        }

        // The delegate is set before ReloadData because the reload asks it for the cell count, the
        // cell sizes and the views.
        scroller.Delegate = this;
        scroller.ReloadData();
        if (jumpToIndex)
        {
            // Starts two rows above firstLockSong, clamped at 0. With the first locked song at 10,
            // getFirstSongLock gives 9 and the jump goes to data index 7.
            scroller.JumpToDataIndex(Mathf.Max(firstLockSong - 2, 0));
        }

    }

    /// <summary>
    /// Rebuilds the current tab without loadListSong's own jump, then scrolls to one row past the
    /// index saved by OnDisable.
    /// </summary>
    public void reloadData()
    {
        Debug.Log("Show index " + lastDataIndex);
        loadListSong(currentTab, false);
        scroller.JumpToDataIndex(lastDataIndex + 1, EnhancedScroller.CellViewPositionEnum.Before, true);
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        var songObj = listSongs[dataIndex];
        // The id text_notice marks the placeholder added in loadListSong. That row gets the notice
        // prefab and no song data.
        if (songObj.id.Equals("text_notice"))
        {
            return scroller.GetCellView(textNoticeSongPrefab);
        }
        else
        {
            SongUI songUI = scroller.GetCellView(songPrefab) as SongUI;
            var star = GameStatic.getHighScoreStar(songObj.id);
            // A Song whose unlock field is set shows 0 ads left; otherwise the row shows three
            // minus the ads already watched.
            int numAdsRemain = songObj.unlock ? 0 : 3 - GameStatic.ins.getNumberAdsOfSong(songObj.id);
            var isFavorite = GameStatic.ins.isFavoriteSong(songObj.id);
            // Row labels count songs from 1 and skip the notice. With the notice at 3, data index
            // 2 shows 3, and the song after the notice, at data index 4, shows 4. With no notice,
            // noticeIndex 9999 makes every label dataIndex plus 1.
            var index = dataIndex >= noticeIndex ? dataIndex : dataIndex + 1;
            var isUnlock = GameStatic.ins.isSongUnlock(songObj.id);
            songUI.SetInfo(index.ToString(), songObj.songName, songObj.singer, star, songObj.id, numAdsRemain, isFavorite, isUnlock);
            return songUI;
        }
    }

    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        return listSongs.Count;
    }

    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        // The notice row is 200 high and song rows are 276. When noticeIndex is 9999, no row matches.
        return noticeIndex == dataIndex ? 200 : 276;
    }

    /// <summary>
    /// Stars of the song before songID, or 0 when there is no previous song or the id is unknown.
    /// </summary>
    public int getStarOfLastSong(string songID)
    {
        Song prevSong = getPreviousSong(songID);
        return prevSong == null ? 0 : GameStatic.getHighScoreStar(prevSong.id);
    }

    /// <summary>
    /// Works like getStarOfLastSong but for the song after songID, so the last song gives 0.
    /// </summary>
    public int getStarOfNextSong(string songID)
    {
        Song nextSong = getNextSong(songID);
        return nextSong == null ? 0 : GameStatic.getHighScoreStar(nextSong.id);
    }

    /// <summary>
    /// Linear search by id that returns the first match, or null when no song matches.
    /// </summary>
    public Song getSongByID(string songID)
    {
        foreach (Song item in songData.listSong)
        {
            if (item.id.Equals(songID))
            {
                return item;
            }
        }
        return null;
    }

    public Song getPreviousSong(string songID)
    {
        // Starts at 1 because the first song has no previous song. A match at index 0 falls
        // through to null.
        for (int i = 1; i < songData.listSong.Count; i++)
        {
            Song item = songData.listSong[i];
            if (item.id.Equals(songID))
            {
                return songData.listSong[i - 1];
            }
        }
        return null;
    }

    public Song getNextSong(string songID)
    {
        // Stops one short of the end, so the last song returns null instead of reading past the
        // list.
        for (int i = 0; i < songData.listSong.Count - 1; i++)
        {
            Song item = songData.listSong[i];
            if (item.id.Equals(songID))
            {
                return songData.listSong[i + 1];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the index one before the first song that is not unlocked, which loadListSong uses
    /// for its jump. It returns 0 both when the first song is locked and when every song is
    /// unlocked.
    /// </summary>
    public int getFirstSongLock()
    {
        for (int i = 0; i < songData.listSong.Count; i++)
        {
            if (!GameStatic.ins.isSongUnlock(songData.listSong[i].id))
            {
                return i == 0 ? 0 : i - 1;
            }
        }
        return 0;
    }

    #region ONLY FOR EDITOR
    /// <summary>
    /// Logs listSongIds in a random order as quoted, comma-separated ids, removing each pick so
    /// none repeats. A line break follows each pick made while the remaining count ends in 9.
    /// listSongIds itself is not changed.
    /// </summary>
    void RandomListSong()
    {
        List<string> list = new List<string>(listSongIds);
        string str = "";
        while (list.Count > 0)
        {
            int randomIndex = UnityEngine.Random.Range(0, list.Count);
            str += "\"" + list[randomIndex] + "\",";
            if (list.Count % 10 == 9)
            {
                str += "\n";
            }
            list.RemoveAt(randomIndex);
        }
        Debug.Log(str);

    }
    #endregion
    
  
}
