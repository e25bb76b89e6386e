/*
 * Localizes on-screen UI Text components. It replaces any text that exactly equals an English
 * string with a Russian or Portuguese version, based on a language name stored in PlayerPrefs
 * under "Language". Awake runs once and, if no language is stored yet, fills the preference from
 * the device's system language; when an icon object is assigned, it also shows the matching flag
 * sprite. Every frame, Update collects the scene's Text components into sceneTexts and passes the
 * stored language to ApplyTranslation, which rewrites each matching text in place. Once a label is
 * rewritten it usually stops matching any key, while texts that appear or are reset to English
 * later get translated on a later frame. A stored value of English, Chinese or empty leaves every
 * text as it is.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// As a MonoBehaviour this runs only while attached to an active GameObject. Unity calls Awake once
/// before Update, and ApplyTranslation relies on Update having filled sceneTexts just before the
/// call.
/// </summary>
public class Translator : MonoBehaviour {

	[SerializeField]
	private Text heroicLabsDescription;

	/// <summary>
	/// Holds the Text components found on the current frame and is replaced on every Update. It
	/// stays null until the first Update runs, so ApplyTranslation cannot be called before that
	/// point.
	/// </summary>
	private Text[] sceneTexts;

	/// <summary>
	/// Optional. When it is assigned it must carry an Image component, because Awake assigns to the
	/// sprite of whatever GetComponent&lt;Image&gt;() returns, with no check on that result.
	/// </summary>
	[SerializeField]
	private GameObject languageIcon;

	/// <summary>
	/// Awake reads these by position: 0 for English, 1 for Russian, 2 for Portuguese, 3 for
	/// Chinese. With languageIcon set, the array needs an entry at the index that will be read. A
	/// Chinese system, for example, needs at least four entries, or the assignment throws
	/// IndexOutOfRangeException.
	/// </summary>
	[SerializeField]
	private Sprite[] countryFlags;

	/// <summary>
	/// Only seeds the preference; it never overwrites a stored choice. For that reason the flag
	/// sprite is set here only on a run where the preference was still empty. On later runs the
	/// icon keeps whatever sprite the scene gave it.
	/// </summary>
	void Awake() {
		
		// check if we haven't yet chosen a language
		if (PlayerPrefs.GetString ("Language") == string.Empty) {

			// Each branch stores the exact string ApplyTranslation switches on. The stored value
			// must match those case labels character for character, for example "Russian", or no
			// translation happens.
			if (Application.systemLanguage == SystemLanguage.English) {

				PlayerPrefs.SetString ("Language", "English");
				
				//Assign Flag Icon
				if(languageIcon != null) {
					// Index 0 is the English flag slot. The null check on the icon is repeated in
					// every branch, so scenes without an icon still save the preference.
					languageIcon.GetComponent<Image>().sprite = countryFlags[0];
				}
			}

			else if (Application.systemLanguage == SystemLanguage.Russian) {

				PlayerPrefs.SetString ("Language", "Russian");
				
				//Assign Flag Icon
				if(languageIcon != null) {
					// Index 1 pairs with the Russian preference; the icon shows this flag only on
					// the run that first stores the choice.
					languageIcon.GetComponent<Image>().sprite = countryFlags[1];
				}
			}
			
			else if (Application.systemLanguage == SystemLanguage.Portuguese) {

				PlayerPrefs.SetString ("Language", "Portuguese");
				
				//Assign Flag Icon
				if(languageIcon != null) {
					// Index 2 pairs with the Portuguese preference and needs at least three flags
					// in the array.
					languageIcon.GetComponent<Image>().sprite = countryFlags[2];
				}
			}
			
			else if (Application.systemLanguage == SystemLanguage.Chinese) {

				// Chinese is stored as a preference, but ApplyTranslation has no Chinese case.
				// With this value, every Text keeps the string it already holds.
				PlayerPrefs.SetString ("Language", "Chinese");
				
				//Assign Flag Icon
				if(languageIcon != null) {
					// Index 3 requires countryFlags to hold at least four sprites whenever an icon
					// is assigned.
					languageIcon.GetComponent<Image>().sprite = countryFlags[3];
				}
			}
		}
	}

	// Update is called once per frame
	void Update () {
		// FindObjectsOfType returns only active loaded objects, so a Text on an inactive object is
		// skipped until it becomes active and a later frame finds it. Searching on every frame is
		// what catches texts that are created, enabled or set back to an English string after the
		// scene loads.
		sceneTexts = FindObjectsOfType<Text> ();
		// The preference is read again on every frame, so a newly saved language reaches any text
		// still holding an English key on the next frame. Texts already translated into another
		// language no longer match any key and keep their old translation.
		ApplyTranslation (PlayerPrefs.GetString("Language"));
	}

	/// <summary>
	/// Goes through sceneTexts and overwrites each Text whose whole string equals one of the
	/// English keys for the given language. Matching is an exact, case-sensitive comparison of the
	/// full content. Extra spaces, a different case or different line breaks make a label fall
	/// through unchanged, and texts with no key, such as numbers, are left alone.
	/// </summary>
	void ApplyTranslation(string language) {

		// Only "Russian" and "Portuguese" have sections. Any other value, including "English",
		// "Chinese" or an empty string, falls through the switch and changes nothing.
		switch (language) {

		case "Russian":

	// Every Russian replacement contains Cyrillic letters, so none of them equals an English key.
	// After the first rewrite, a Text falls through this switch on every later frame and is
	// written only once.
	foreach (Text sceneText in sceneTexts) {
		switch (sceneText.text) {
		// Each case compares the entire label. To add a string, copy the scene text exactly into a
		// new case, and add it to the Portuguese table too if both languages should translate it.
		case "GAME NETWORKING SUPPORTED BY":
			sceneText.text = "ПОДДЕРЖКА СЕТЕВЫХ ФУНКЦИЙ ПРЕДОСТАВЛЕНА";
			break;
		case "HI-SCORES":
			sceneText.text = "ТОП ЗА ВСЕ ВРЕМЯ";
			break;
		case "TOP WAVES":
			sceneText.text = "ТОП ВОЛН";
			break;
		case "MONTHLY":
			sceneText.text = "ТОП ЗА МЕСЯЦ";
			break;
		case "LEVEL":
			sceneText.text = "УРОВЕНЬ";
			break;
		case "WAVE":
			sceneText.text = "ВОЛНА";
			break;
		// "PLAY" matches only a Text holding that single word. "PLAY AS GUEST" and "PLAY AGAIN"
		// are separate keys further down, because partial matches never happen.
		case "PLAY":
			sceneText.text = "ИГРАТЬ";
			break;
		case "VERSUS":
			sceneText.text = "ПОЕДИНОК";
			break;
		case "SETTINGS":
			sceneText.text = "НАСТРОЙКИ";
			break;
		case "STATISTICS":
			sceneText.text = "СТАТИСТИКА";
			break;
		case "LEADERBOARDS":
			sceneText.text = "ТАБЛИЦЫ РЕКОРДОВ";
			break;
		case "ACHIEVEMENTS":
			sceneText.text = "ДОСТИЖЕНИЯ";
			break;
		case "CREDITS":
			sceneText.text = "АВТОРЫ";
			break;
		case "EXIT":
			sceneText.text = "ВЫХОД";
			break;
		case "LANGUAGE":
			sceneText.text = "ЯЗЫК";
			break;
		// Only this language's own name is listed. A "PORTUGUESE" label is not translated in this
		// table, and the Portuguese table likewise has no "RUSSIAN" key.
		case "RUSSIAN":
			sceneText.text = "РУССКИЙ";
			break;
		case "CAMERA":
			sceneText.text = "КАМЕРА";
			break;
		case "BOTH":
			sceneText.text = "ОБА";
			break;
		case "SOLO":
			sceneText.text = "ОДИН";
			break;
		case "BLOOD":
			sceneText.text = "КРОВЬ";
			break;
		case "SHOW":
			sceneText.text = "ПОКАЗЫВАТЬ";
			break;
		case "HIDE":
			sceneText.text = "СКРЫТЬ";
			break;
		case "AUDIO":
			sceneText.text = "АУДИО";
			break;
		case "ENABLED":
			sceneText.text = "ВКЛЮЧЕНО";
			break;
		case "NO MUSIC":
			sceneText.text = "БЕЗ МУЗЫКИ";
			break;
		case "NO SOUNDS":
			sceneText.text = "БЕЗ ЗВУКОВ";
			break;
		case "DISABLED":
			sceneText.text = "ВЫКЛЮЧЕНО";
			break;
		// The singular "HI-SCORE" is a different key from "HI-SCORES" above, and each maps to its
		// own translation.
		case "HI-SCORE":
			sceneText.text = "РЕКОРД";
			break;
		case "SHOTS":
			sceneText.text = "ВЫСТРЕЛОВ";
			break;
		case "INNOCENTS":
			sceneText.text = "НЕВИННЫХ";
			break;
		case "DEATHS":
			sceneText.text = "СМЕРТЕЙ";
			break;
		case "PUBLISHED BY":
			sceneText.text = "ИЗДАТЕЛЬ";
			break;
		case "DEVELOPED BY":
			sceneText.text = "РАЗРАБОТЧИК";
			break;
		// The double spaces around the slash are part of the key; a Text with single spaces there
		// stays untranslated.
		case "JANE DOE  /  JDOEDEV":
			sceneText.text = "ДЖЕЙН ДОУ  /  JDOEDEV";
			break;
		case "SPECIAL THANKS":
			sceneText.text = "ОСОБАЯ БЛАГОДАРНОСТЬ";
			break;
		// This credits key spans two lines joined by a newline, with double spaces around each
		// slash. The Text must contain those same characters to match, and the replacement keeps
		// the same two-line layout.
		case "MOM  /  JOHN SMITH  /  MARY MAJOR\nRICHARD ROE  /  HEROIC LABS TEAM  /  SAMPLE STUDIO":
			sceneText.text = "МАМЕ  /  ДЖОНУ СМИТУ  /  МЭРИ МЕЙДЖОР\nРИЧАРДУ РОУ  /  КОМАНДЕ HEROIC LABS  /  SAMPLE STUDIO";
			break;
		case "BACK":
			sceneText.text = "НАЗАД";
			break;
		case "GAME ACCOUNT REGISTRATION":
			sceneText.text = "РЕГИСТРАЦИЯ ИГРОВОГО АККАУНТА";
			break;
		case "NAME":
			sceneText.text = "ИМЯ";
			break;
		case "NICKNAME":
			sceneText.text = "ПСЕВДОНИМ";
			break;
		case "EMAIL":
			sceneText.text = "ЭЛЕКТРОННАЯ ПОЧТА";
			break;
		case "PASSWORD":
			sceneText.text = "ПАРОЛЬ";
			break;
		case "REGISTER":
			sceneText.text = "РЕГИСТРАЦИЯ";
			break;
		case "LOGIN":
			sceneText.text = "ВОЙТИ";
			break;
		case "PLAY AS GUEST":
			sceneText.text = "ВОЙТИ КАК ГОСТЬ";
			break;
		case "MESSAGE SENT":
			sceneText.text = "СООБЩЕНИЕ ОТПРАВЛЕНО";
			break;
		case "REGISTERED":
			sceneText.text = "УЖЕ СУЩЕСТВУЕТ";
			break;
		case "VERIFY FIRST":
			sceneText.text = "ПОДТВЕРДИТЕ ПОЧТУ";
			break;
		// This is the one single-word key in mixed case. It matches only a Text holding exactly
		// "Guest's" with nothing before or after it.
		case "Guest's":
			sceneText.text = "Гостевая";
			break;
		case "LOGOUT":
			sceneText.text = "ОТКЛЮЧИТЬСЯ";
			break;
		case "CHECK YOUR EMAIL, VERIFY YOUR ACCOUNT":
			sceneText.text = "ПРОВЕРЬТЕ ВАШУ ЭЛЕКТРОННУЮ ПОЧТУ И ПОДТВЕРДИТЕ АККАУНТ";
			break;
		case "ENTER YOUR PASSWORD":
			sceneText.text = "ВВЕДИТЕ ВАШ ПАРОЛЬ";
			break;
		case "ENTER A VALID EMAIL ADDRESS":
			sceneText.text = "НЕВЕРНО УКАЗАНА ЭЛЕКТРОННАЯ ПОЧТА";
			break;
		case "ERROR LOADING GAMER PROFILE OR IT DOESN'T EXISTS":
			sceneText.text = "ОШИБКА ПРИ ЗАГРУЗКЕ ПРОФИЛЯ ИЛИ ТАКОГО АККАУНТА НЕ СУЩЕСТВУЕТ";
			break;
		case "THE EMAIL ALREADY HAS BEEN REGISTERED":
			sceneText.text = "ДАННАЯ ЭЛЕКТРОННАЯ ПОЧТА УЖЕ БЫЛА ЗАРЕГИСТРИРОВАНА";
			break;
		case "ENTER A PASSWORD":
			sceneText.text = "ВВЕДИТЕ ПАРОЛЬ";
			break;
		case "ENTER YOUR NAME":
			sceneText.text = "ВВЕДИТЕ ВАШЕ ИМЯ";
			break;
		case "ENTER YOUR NICKNAME":
			sceneText.text = "ВВЕДИТЕ ВАШ ПСЕВДОНИМ";
			break;
		case "WRONG PASSWORD":
			sceneText.text = "НЕВЕРНЫЙ ПАРОЛЬ";
			break;
		// The whole sentence, including the 3-32 range, must match word for word. A Text that
		// shows other limits or extra punctuation is not translated.
		case "NICKNAME MUST BE 3-32 CHARACTERS AND CAN'T CONTAIN ANY SPECIAL SYMBOLS OR SPACES":
			sceneText.text = "ПСЕВДОНИМ ДОЛЖЕН СОДЕРЖАТЬ ОТ 3 ДО 32 СИМВОЛОВ (ОСОБЫЕ СИМВОЛЫ ЗАПРЕЩЕНЫ)";
			break;
		case "THE NICKNAME IS ALREADY IN USE":
			sceneText.text = "ТАКОЙ ПСЕВДОНИМ УЖЕ СУЩЕСТВУЕТ, ВВЕДИТЕ ДРУГОЙ";
			break;
		case "LOADING":
			sceneText.text = "ЗАГРУЗКА";
			break;
		case "SAVING":
			sceneText.text = "СОХРАНЕНИЕ";
			break;
		case "CUSTOMIZE":
			sceneText.text = "УКРАШЕНИЯ";
			break;
		case "ACHIEVEMENT UNLOCKED!":
			sceneText.text = "ОТКРЫТО ДОСТИЖЕНИЕ!";
			break;
		case "PUPPET MASTER":
			sceneText.text = "КУКЛОВОД";
			break;
		case "Grab Pooli in the main menu.":
			sceneText.text = "Схватить Пули в главном меню.";
			break;
		case "WELCOME TO DEUL":
			sceneText.text = "ДОБРО ПОЖАЛОВАТЬ";
			break;
		case "WHAT WOULD BE YOUR NEXT STEP?":
			sceneText.text = "КАКОВ БУДЕТ ВАШ СЛЕДУЮЩИЙ ШАГ?";
			break;
		case "ARE YOU SURE?":
			sceneText.text = "ВЫ УВЕРЕНЫ?";
			break;
		// A three-line key in which both newlines must be present in the Text. The Russian output
		// also has three lines.
		case "PLAYING AS GUEST WON'T ALLOW\nYOU TO SAVE YOUR ACCOUNT DATA\nBETWEEN DEVICES":
			sceneText.text = "ПРИ ВХОДЕ В КАЧЕСТВЕ ГОСТЯ\nВАШИ ДАННЫЕ НЕ БУДУТ\nСВЯЗАНЫ МЕЖДУ УСТРОЙСТВАМИ";
			break;
		case "I'VE CHANGED MY MIND":
			sceneText.text = "ВЕРНУТЬСЯ";
			break;
		case "YES":
			sceneText.text = "ДА";
			break;
		case "GET READY":
			sceneText.text = "ПРИГОТОВЬСЯ";
			break;
		case "TO SHOOT SOME BOTTLES":
			sceneText.text = "СТРЕЛЯТЬ ПО БУТЫЛКАМ";
			break;
		case "THE DEUL IS OVER":
			sceneText.text = "ДУЭЛЬ ОКОНЧЕНА";
			break;
		case "TAP HERE OR SWIPE UP TO CONTINUE":
			// The replacement adds a newline that the key lacks, so this label grows from one line
			// to two once translated.
			sceneText.text = "НАЖМИТЕ ЗДЕСЬ ИЛИ ПРОВЕДИТЕ ПО ЭКРАНУ\nСНИЗУ-ВВЕРХ ЧТОБЫ ПРОДОЛЖИТЬ";
			break;
		case "WATCH VIDEO AND GET FREE LIVES":
			sceneText.text = "ПОСМОТРЕТЬ ВИДЕО И ПОЛУЧИТЬ БЕСПЛАТНЫЕ ЖИЗНИ";
			break;
		case "SAVE & QUIT":
			// The output splits into two lines where the English key is one line; other labels
			// below, such as "QUIT TO MENU", do the same.
			sceneText.text = "СОХРАНИТЬ\nИ ВЫЙТИ";
			break;
		case "BUY BULLETS":
			sceneText.text = "КУПИТЬ ПУЛИ";
			break;
		case "BULLET SHOP":
			sceneText.text = "МАГАЗИН ПУЛЬ";
			break;
		case "SURPRISING OPPONENTS SINCE 1836":
			sceneText.text = "УДИВЛЯЕМ ОППОНЕНТОВ С 1836 Г.";
			break;
		case "FAME POINTS AVAILABLE:":
			sceneText.text = "ОЧКОВ СЛАВЫ В НАЛИЧИИ:";
			break;
		case "RAZOR\nBULLET":
			sceneText.text = "РАЗРЫВНАЯ\nПУЛЯ";
			break;
		case "ABSORBING\nBULLET":
			sceneText.text = "ПОГЛОЩАЮЩАЯ\nПУЛЯ";
			break;
		case "INSTANT\nBULLET":
			sceneText.text = "МГНОВЕННАЯ\nПУЛЯ";
			break;
		case "NORMAL\nBULLET":
			sceneText.text = "ОБЫЧНАЯ\nПУЛЯ";
			break;
		case "DEFEAT":
			sceneText.text = "ПОРАЖЕНИЕ";
			// DEFEAT also sets fontSize to 110. The new size stays on that Text, because nothing
			// here restores it. Since the translated text no longer matches, the size is assigned
			// only once.
			sceneText.fontSize = 110;
			break;
		case "QUIT TO MENU":
			sceneText.text = "ВЫЙТИ\nВ МЕНЮ";
			break;
		case "BUY LIVES":
			sceneText.text = "КУПИТЬ\nЖИЗНИ";
			break;
		case "CONTINUE":
			sceneText.text = "ОЖИТЬ";
			break;
		case "PLAY AGAIN":
			sceneText.text = "ИГРАТЬ\nЗАНОВО";
			break;
		case "WHAT DO YOU WANT TO IMPROVE?":
			sceneText.text = "КАКОЙ НАВЫК ВЫ ХОТИТЕ УЛУЧШИТЬ?";
			break;
		case "LEVEL UP!":
			sceneText.text = "УРОВЕНЬ ПОЛУЧЕН!";
			break;
		case "LUCK":
			sceneText.text = "УДАЧА";
			break;
		case "BULLET SPEED":
			sceneText.text = "СКОРОСТЬ ПУЛИ";
			break;
		case "...MORE TO COME":
			sceneText.text = "...БУДУТ И ДРУГИЕ";
			break;
		case "DIFFICULTY":
			sceneText.text = "СЛОЖНОСТЬ";
			break;
		// Level badges are matched per number, and only 02, 05 and 10 have keys. A badge showing
		// any other level stays in English.
		case "LVL\n02":
			sceneText.text = "УР.\n02";
			break;
		case "LVL\n05":
			sceneText.text = "УР.\n05";
			break;
		case "LVL\n10":
			sceneText.text = "УР.\n10";
			break;
		case "RAZOR BULLETS UNLOCKED":
			sceneText.text = "РАЗРЫВНЫЕ ПУЛИ ОТКРЫТЫ";
			break;
		case "ABSORBING BULLETS UNLOCKED":
			sceneText.text = "ПОГЛОЩАЮЩИЕ ПУЛИ ОТКРЫТЫ";
			break;
		case "INSTANT BULLETS UNLOCKED":
			sceneText.text = "МГНОВЕННЫЕ ПУЛИ ОТКРЫТЫ";
			break;
		case "RAINBOW BULLET TRAIL UNLOCKED":
			sceneText.text = "ОТКРЫТ РАДУЖНЫЙ СЛЕД ПУЛИ";
			break;
		case "ENEMY FRANK UNLOCKED":
			sceneText.text = "ОТКРЫТ НОВЫЙ ВРАГ: ФРЭНК";
			break;
		case "HORSE MASK UNLOCKED":
			sceneText.text = "ОТКРЫТА МАСКА ЛОШАДИ";
			break;
		case "ENEMY GILZA UNLOCKED":
			sceneText.text = "ОТКРЫТ НОВЫЙ ВРАГ: ГИЛЬЗА";
			break;
		case "SUDDENLY,\u00A0DISCO!":
			sceneText.text = "НЕОЖИДАННО, ДИСКОТЕКА!";
			break;
		case "Pooli and a bad guy both misfired and a random disco event has started.":
			sceneText.text = "Пули и плохой парень оба промахнулись и внезапно началась дискотека.";
			break;
		case "SLIPPERY FLOOR":
			sceneText.text = "СКОЛЬЗКИЙ ПОЛ";
			break;
		// Achievement descriptions are sentence-case keys that end with a period. The period and
		// the exact wording must both be present for the match.
		case "Used device accelerometer while Pooli is dead to drag her body.":
			sceneText.text = "Использовать акселерометр устройства в то время как Пули мертва.";
			break;
		case "YOUR DAD WOULD BE PROUD OF YOU":
			sceneText.text = "ТВОЙ ОТЕЦ ГОРДИЛСЯ БЫ ТОБОЙ";
			break;
		case "Killed a bad guy.":
			sceneText.text = "Убить плохого парня.";
			break;
		case "LET THE BULLETS HIT THE FLOOR!":
			sceneText.text = "ДА ПРОНЗЯТ ЖЕ ПУЛИ ПОЛ!";
			break;
		case "Shot the floor.":
			sceneText.text = "Выстрелить в пол.";
			break;
		case "THAT AWKWARD MOMENT":
			sceneText.text = "ЭТОТ НЕЛОВКИЙ МОМЕНТ";
			break;
		case "Pooli and a bad guy both misfired.":
			sceneText.text = "У Пули и плохого парня произошли осечки.";
			break;
		case "YOU WON'T NEED IT ANYMORE":
			sceneText.text = "ТЕБЕ ЭТО БОЛЬШЕ НЕ ПОНАДОБИТСЯ";
			break;
		case "Disarm a bad guy when they're already dead.":
			sceneText.text = "Обезоружить плохого парня в то время как он уже мертв.";
			break;
		case "HEY! GIVE IT BACK!":
			sceneText.text = "ЭЙ! ОТДАЙ!";
			break;
		case "Lose your gun.":
			sceneText.text = "Потерять пистолет.";
			break;
		case "IT'S NOT YOUR LUCKY DAY":
			sceneText.text = "НЕ ТВОЙ ДЕНЬ";
			break;
		case "Disarm a bad guy.":
			sceneText.text = "Обезоружить плохого парня.";
			break;
		case "YOU'RE SO KIND!":
			sceneText.text = "ЭТО ТАК МИЛО!";
			break;
		case "Didn't kill an innocent.":
			sceneText.text = "Не убить невинного.";
			break;
		case "YOU'RE SUCH A BAD PERSON":
			sceneText.text = "ТЫ УЖАСНЫЙ ЧЕЛОВЕК";
			break;
		case "Killed an innocent.":
			sceneText.text = "Убить невинного.";
			break;
		case "BABY STEPS: MY FIRST MISFIRE":
			sceneText.text = "РУК-ВО ДЛЯ 'ЧАЙНИКОВ': ОСЕЧКИ";
			break;
		case "Tried to shoot too early.":
			sceneText.text = "Попытаться выстрелить слишком рано.";
			break;
		case "DEATH IS ONLY THE BEGINNING":
			sceneText.text = "СМЕРТЬ ЭТО ТОЛЬКО НАЧАЛО";
			break;
		case "Pooli died.":
			sceneText.text = "Пули погибла.";
			break;
		case "BORN TO BE A GUN SLINGER":
			sceneText.text = "ПРИРОЖДЕННЫЙ СТРЕЛОК";
			break;
		// Commas are part of the key, so this sentence matches only with the same punctuation in
		// the Text.
		case "Shoot a bullet, then disarm a bad guy, then kill them.":
			sceneText.text = "Попасть в пулю, обезоружить плохого парня и после убить его.";
			break;
		case "LOVE AT FIRST SIGHT":
			sceneText.text = "ЛЮБОВЬ С ПЕРВОГО ВЗГЛЯДА";
			break;
		case "Two bullets collided.":
			sceneText.text = "Попасть во встречную пулю.";
			break;
		case "WELL, THAT'S LUCKY!":
			sceneText.text = "ОГО! ВОТ ЭТО УДАЧА!";
			break;
		case "Misfired, then a bad guy missed.":
			sceneText.text = "Плохой парень промахнулся после того как у Пули произошла осечка.";
			break;
		case "BOTTLE CAP'D":
			sceneText.text = "БЫВАЕТ";
			break;
		case "Killed by a bottle.":
			sceneText.text = "Погибнуть от удара бутылкой.";
			break;
		case "SLICE & DICE":
			sceneText.text = "БАБАХ!";
			break;
		case "Unlocked the Razor Bullets.":
			sceneText.text = "Открыть разрывные пули.";
			break;
		case "HEADS WILL ROLL":
			sceneText.text = "ГОЛОВУ С ПЛЕЧ!";
			break;
		case "Blew of an enemies head.":
			sceneText.text = "Отсрелить голову плохого парня.";
			break;
		case "BREAK A LEG":
			sceneText.text = "СИНЯК БУДЕТ";
			break;
		case "Blew of an enemies leg.":
			sceneText.text = "Отсрелить ногу плохого парня.";
			break;
		case "SHAKE MY STRONG HAND":
			sceneText.text = "РУКА ПОМОЩИ";
			break;
		case "Blew of an enemies hand.":
			sceneText.text = "Отстрелить руку плохого парня.";
			break;
		case "GET IN MY BELLY":
			sceneText.text = "ПОЛЕЗАЙ КО МНЕ В ЖИВОТ";
			break;
		case "Unlocked the Absorbing Bullets.":
			sceneText.text = "Открыть поглощающие пули.";
			break;
		case "OM NOM NOM":
			sceneText.text = "НЯМ НЯМ НЯМ";
			break;
		case "Swallowed an enemies bullet.":
			sceneText.text = "Поглотить пулю противника.";
			break;
		case "BLINK AND YOU'LL MISS IT":
			sceneText.text = "Я, КАЖЕТСЯ, МОРГНУЛ";
			break;
		case "Unlocked the Instant Bullets.":
			sceneText.text = "Открыть мгновенные пули.";
			break;
		case "THEY DIDN'T SEE IT COMING":
			sceneText.text = "ИЗ НИОТКУДА";
			break;
		case "Killed an enemy with an Instant Bullet.":
			sceneText.text = "Убить плохого парня при помощи мгновенной пули.";
			break;
		case "SMASHING":
			sceneText.text = "ХРЯСЬ!";
			break;
		case "Shot a glass bottle.":
			sceneText.text = "Попасть в бутылку.";
			break;
		case "RECYCLING":
			sceneText.text = "ГДЕ УБОРЩИК?";
			break;
		// The number is part of the key text, so a description showing a different count is not
		// translated.
		case "Shot 100 bottles.":
			sceneText.text = "Попасть в 100 бутылок.";
			break;
		case "NICE SPECS":
			sceneText.text = "ДАЙ ПОТАСКАТЬ";
			break;
		case "Shot off an enemies glasses.":
			sceneText.text = "Сбить очки с плохого парня.";
			break;
		case "STOP PLAYING WITH YOURSELF":
			sceneText.text = "ХВАТИТ ИГРАТЬ С САМИМ СОБОЙ";
			break;
		case "Played a Versus game.":
			sceneText.text = "Сыграть в совместный режим.";
			break;
		}
	}
	// Ends the Russian section after its loop. C# does not allow a non-empty case section to fall
	// through into the Portuguese one, so this break is required.
	break;

		case "Portuguese":
			// Unlike the Russian table, several Portuguese outputs equal their keys: "CAMERA",
			// "SOLO", "AUDIO", "EMAIL", "LOGIN", "LOGOUT", the two credits strings, "BOTTLE CAP'D"
			// and "NICE SPECS". Texts holding those strings match on every frame and are given the
			// same string again.
			foreach (Text sceneText in sceneTexts) {
				switch (sceneText.text) {
				case "GAME NETWORKING SUPPORTED BY":
					sceneText.text = "GAME NETWORKING APOIADA POR";
					break;
				case "HI-SCORES":
					sceneText.text = "TOP PONTUAÇÃO MÁXIMA";
					break;
				case "TOP WAVES":
					sceneText.text = "TOP ONDAS";
					break;
				case "MONTHLY":
					sceneText.text = "MENSAL";
					break;
				case "LEVEL":
					sceneText.text = "NÍVEL";
					break;
				case "WAVE":
					sceneText.text = "ONDA";
					break;
				case "PLAY":
					sceneText.text = "JOGAR";
					break;
				case "VERSUS":
					sceneText.text = "CONTRA";
					break;
				case "SETTINGS":
					sceneText.text = "CONFIGURAÇÕES";
					break;
				case "STATISTICS":
					sceneText.text = "ESTATÍSTICAS";
					break;
				case "LEADERBOARDS":
					sceneText.text = "LÍDERES";
					break;
				case "ACHIEVEMENTS":
					sceneText.text = "CONQUISTAS";
					break;
				case "CREDITS":
					sceneText.text = "CRÉDITOS";
					break;
				case "EXIT":
					sceneText.text = "SAIR";
					break;
				case "LANGUAGE":
					sceneText.text = "IDIOMA";
					break;
				case "PORTUGUESE":
					sceneText.text = "PORTUGUÊS";
					break;
				case "CAMERA":
					sceneText.text = "CAMERA";
					break;
				case "BOTH":
					sceneText.text = "AMBOS";
					break;
				case "SOLO":
					sceneText.text = "SOLO";
					break;
				case "BLOOD":
					sceneText.text = "SANGUE";
					break;
				case "SHOW":
					sceneText.text = "MOSTRAR";
					break;
				case "HIDE":
					sceneText.text = "ESCONDER";
					break;
				case "AUDIO":
					sceneText.text = "AUDIO";
					break;
				case "ENABLED":
					sceneText.text = "ATIVADO";
					break;
				case "NO MUSIC":
					sceneText.text = "SEM MÚSICA";
					break;
				case "NO SOUNDS":
					sceneText.text = "SEM SOM";
					break;
				case "DISABLED":
					sceneText.text = "DESATIVADO";
					break;
				case "HI-SCORE":
					// fontSize is set to 40 before the text changes. Both happen in the same pass,
					// so their order makes no difference. The new text no longer matches, so the
					// size is applied only once.
					sceneText.fontSize = 40;
					sceneText.text = "PONTUAÇÃO MÁX.";
					break;
				case "SHOTS":
					sceneText.text = "TIROS";
					break;
				case "INNOCENTS":
					sceneText.text = "INOCENTES";
					break;
				case "DEATHS":
					sceneText.text = "MORTES";
					break;
				case "PUBLISHED BY":
					sceneText.text = "PUBLICADO POR";
					break;
				case "DEVELOPED BY":
					sceneText.text = "DESENVOLVIDO POR";
					break;
				case "JANE DOE  /  JDOEDEV":
					// The output is identical to the key, so this Text matches and is reassigned
					// on every frame.
					sceneText.text = "JANE DOE  /  JDOEDEV";
					break;
				case "SPECIAL THANKS":
					sceneText.text = "AGRADECIMENTOS ESPECIAIS";
					break;
				case "MOM  /  JOHN SMITH  /  MARY MAJOR\nRICHARD ROE  /  HEROIC LABS TEAM  /  SAMPLE STUDIO":
					// The two-line credits key maps to itself and is matched again on every frame,
					// just like the single-line credits entry above.
					sceneText.text = "MOM  /  JOHN SMITH  /  MARY MAJOR\nRICHARD ROE  /  HEROIC LABS TEAM  /  SAMPLE STUDIO";
					break;
				case "BACK":
					sceneText.text = "VOLTAR";
					break;
				case "GAME ACCOUNT REGISTRATION":
					sceneText.text = "REGISTRO DA CONTA DO JOGO";
					break;
				case "NAME":
					sceneText.text = "NOME";
					break;
				case "NICKNAME":
					sceneText.text = "APELIDO";
					break;
				case "EMAIL":
					sceneText.text = "EMAIL";
					break;
				case "PASSWORD":
					sceneText.text = "SENHA";
					break;
				case "REGISTER":
					sceneText.text = "CADASTRAR";
					break;
				case "LOGIN":
					sceneText.text = "LOGIN";
					break;
				case "PLAY AS GUEST":
					sceneText.text = "JOGAR COMO CONVIDADO";
					break;
				case "MESSAGE SENT":
					sceneText.text = "MENSAGEM ENVIADA";
					break;
				case "REGISTERED":
					sceneText.text = "JÁ REGISTRADO";
					break;
				case "VERIFY FIRST":
					sceneText.text = "VERIFIQUE PRIMEIRO EMAIL";
					break;
				case "Guest's":
					sceneText.text = "Clientes do";
					break;
				case "LOGOUT":
					sceneText.text = "LOGOUT";
					break;
				case "CHECK YOUR EMAIL, VERIFY YOUR ACCOUNT":
					sceneText.text = "CONFIRA SEU EMAIL, CONFIRA SUA CONTA";
					break;
				case "ENTER YOUR PASSWORD":
					sceneText.text = "INSIRA SUA SENHA";
					break;
				case "ENTER A VALID EMAIL ADDRESS":
					sceneText.text = "INSIRA UM EMAIL VÁLIDO";
					break;
				case "ERROR LOADING GAMER PROFILE OR IT DOESN'T EXISTS":
					sceneText.text = "ERRO AO CARREGAR PERFIL DO JOGADOR OU PERFIL INEXISTENTE";
					break;
				case "THE EMAIL ALREADY HAS BEEN REGISTERED":
					sceneText.text = "ESTE EMAIL JÁ FOI CADASTRADO";
					break;
				case "ENTER A PASSWORD":
					sceneText.text = "INSIRA A SENHA";
					break;
				case "ENTER YOUR NAME":
					sceneText.text = "INSIRA SEU NOME";
					break;
				case "ENTER YOUR NICKNAME":
					sceneText.text = "INSIRA SEU APELIDO";
					break;
				case "WRONG PASSWORD":
					sceneText.text = "SENHA INCORRETA";
					break;
				case "NICKNAME MUST BE 3-32 CHARACTERS AND CAN'T CONTAIN ANY SPECIAL SYMBOLS OR SPACES":
					sceneText.text = "APELIDO PRECISA TER ENTRE 3\u00AD32 CARACTERES E NÃO PODE CONTER SIMBOLOS OU ESPAÇOS EM BRANCO";
					break;
				case "THE NICKNAME IS ALREADY IN USE":
					sceneText.text = "O APELIDO É JÁ EM USO";
					break;
				case "LOADING":
					sceneText.text = "CARREGANDO";
					break;
				case "SAVING":
					sceneText.text = "SALVAMENTO";
					break;
				case "CUSTOMIZE":
					sceneText.text = "CUSTOMIZAR";
					break;
				case "ACHIEVEMENT UNLOCKED!":
					sceneText.text = "CONQUISTA DESBLOQUEADA!";
					break;
				case "PUPPET MASTER":
					// Non-breaking spaces join the words of this title. They are in the output
					// only and play no part in matching.
					sceneText.text = "MESTRE\u00A0DOS\u00A0BONECOS";
					break;
				case "Grab Pooli in the main menu.":
					sceneText.text = "Pegue\u00A0Pooli\u00A0no\u00A0menu\u00A0principal.";
					break;
				case "WELCOME TO DEUL":
					sceneText.text = "BEM-VINDO AO DEUL";
					break;
				case "WHAT WOULD BE YOUR NEXT STEP?":
					sceneText.text = "QUAL SERIA O SEU PRÓXIMO PASSO?";
					break;
				case "ARE YOU SURE?":
					sceneText.text = "VOCÊ TEM CERTEZA?";
					break;
				case "PLAYING AS GUEST WON'T ALLOW\nYOU TO SAVE YOUR ACCOUNT DATA\nBETWEEN DEVICES":
					sceneText.text = "JOGANDO AS VISITAS NÃO VAI PERMITIR\nQUE VOCÊ SALVE SUA CONTA\nDE DADOS ENTRE DISPOSITIVOS";
					break;
				case "I'VE CHANGED MY MIND":
					sceneText.text = "VOLTAR";
					break;
				case "YES":
					sceneText.text = "SIM";
					break;
				case "GET READY":
					sceneText.text = "PREPARE-SE";
					break;
				case "TO SHOOT SOME BOTTLES":
					sceneText.text = "PARA FILMAR ALGUMAS GARRAFAS";
					break;
				case "THE DEUL IS OVER":
					sceneText.text = "O DUELO ACABA";
					break;
				case "TAP HERE OR SWIPE UP TO CONTINUE":
					sceneText.text = "TAP AQUI OU PASSE PARA CONTINUAR";
					break;
				case "WATCH VIDEO AND GET FREE LIVES":
					sceneText.text = "ASSISTA AO VÍDEO E GANHE VIDAS LIVRES";
					break;
				case "SAVE & QUIT":
					sceneText.text = "SALVAR E SAIR";
					break;
				case "BUY BULLETS":
					sceneText.text = "COMPRAR BALAS";
					break;
				case "BULLET SHOP":
					// BULLET SHOP also sets fontSize to 70 in Portuguese, while the Russian
					// section leaves this label's size alone.
					sceneText.fontSize = 70;
					sceneText.text = "LOJA DE BALAS";
					break;
				case "SURPRISING OPPONENTS SINCE 1836":
					sceneText.text = "SURPREENDENDO OPONENTES DESDE 1836";
					break;
				case "FAME POINTS AVAILABLE:":
					sceneText.text = "PONTOS DE FAMA DISPONÍVEIS";
					break;
				case "RAZOR\nBULLET":
					sceneText.text = "BALA\nGILETE";
					break;
				case "ABSORBING\nBULLET":
					sceneText.text = "BALA\nABSORVÍVEL";
					break;
				case "INSTANT\nBULLET":
					// The output begins with a non-breaking space before the first line, so the
					// top line is one character longer than it looks.
					sceneText.text = "\u00A0BALA\nINSTANTÂNEA";
					break;
				case "NORMAL\nBULLET":
					sceneText.text = "BALA\nCOMUM";
					break;
				case "DEFEAT":
					sceneText.text = "DERROTA";
					// DEFEAT gets fontSize 150 here, against 110 in the Russian section. In both,
					// the size stays after the text stops matching.
					sceneText.fontSize = 150;
					break;
				case "QUIT TO MENU":
					sceneText.text = "SAIR PARA\nO MENU";
					break;
				case "BUY LIVES":
					sceneText.text = "COMPRAR\nVIDA";
					break;
				case "CONTINUE":
					sceneText.text = "CONTINUAR";
					break;
				case "PLAY AGAIN":
					sceneText.text = "JOGAR\nNOVAMENTE";
					break;
				case "WHAT DO YOU WANT TO IMPROVE?":
					sceneText.text = "O QUE VOCÊ QUER QUE MELHORE?";
					break;
				case "LEVEL UP!":
					sceneText.text = "SUBIR DE NÍVEL!";
					break;
				case "LUCK":
					sceneText.text = "SORTE";
					break;
				case "BULLET SPEED":
					sceneText.text = "VELOCIDADE DA BALA";
					break;
				case "...MORE TO COME":
					sceneText.text = "...HAVERÃO MAIS";
					break;
				case "DIFFICULTY":
					sceneText.text = "DIFICULDADE";
					break;
				// Same three level badges as the Russian table; no other level number has a key.
				case "LVL\n02":
					sceneText.text = "NÍV.\n02";
					break;
				case "LVL\n05":
					sceneText.text = "NÍV.\n05";
					break;
				case "LVL\n10":
					sceneText.text = "NÍV.\n10";
					break;
				case "RAZOR BULLETS UNLOCKED":
					sceneText.text = "BALA GILETE DESBLOQUEADO";
					break;
				case "ABSORBING BULLETS UNLOCKED":
					sceneText.text = "BALA ABSORVÍVEL DESBLOQUEADO";
					break;
				case "INSTANT BULLETS UNLOCKED":
					sceneText.text = "BALA INSTANTÂNEA DESBLOQUEADO";
					break;
				case "RAINBOW BULLET TRAIL UNLOCKED":
					sceneText.text = "ARCO-ÍRIS BALA TRILHA DESBLOQUEADO";
					break;
				case "ENEMY FRANK UNLOCKED":
					sceneText.text = "INIMIGO FRANK DESBLOQUEADO";
					break;
				case "HORSE MASK UNLOCKED":
					sceneText.text = "MÁSCARA DE CAVALO DESBLOQUEADO";
					break;
				case "ENEMY GILZA UNLOCKED":
					sceneText.text = "INIMIGO GILZA DESBLOQUEADO";
					break;
				// The key repeats the non-breaking space after the comma, and the output puts
				// non-breaking spaces between its three words.
				case "SUDDENLY,\u00A0DISCO!":
					sceneText.text = "DE\u00A0REPENTE,\u00A0DISCO!";
					break;
				case "Pooli and a bad guy both misfired and a random disco event has started.":
					sceneText.text = "Pooli e o vilão erraram e um evento disco começou.";
					break;
				case "SLIPPERY FLOOR":
					sceneText.text = "CHÃO ESCORREGADIO";
					break;
				case "Used device accelerometer while Pooli is dead to drag her body.":
					sceneText.text = "Usou acelerômetro do dispositivo enquanto Pooli está morta para arrastar seu corpo.";
					break;
				case "YOUR DAD WOULD BE PROUD OF YOU":
					sceneText.text = "SEU PAI FICARIA ORGULHOSO DE VOCÊ";
					break;
				case "Killed a bad guy.":
					sceneText.text = "Matou um vilão.";
					break;
				case "LET THE BULLETS HIT THE FLOOR!":
					sceneText.text = "QUE AS BALAS ATINJAM O CHÃO!";
					break;
				case "Shot the floor.":
					sceneText.text = "Atirou no chão.";
					break;
				case "THAT AWKWARD MOMENT":
					sceneText.text = "AQUELE MOMENTO CONSTRANGEDOR";
					break;
				case "Pooli and a bad guy both misfired.":
					sceneText.text = "Pooli e o vilão erraram.";
					break;
				case "YOU WON'T NEED IT ANYMORE":
					sceneText.text = "VOCÊ NÃO PRECISA MAIS DISSO";
					break;
				case "Disarm a bad guy when they're already dead.":
					sceneText.text = "Desarmou um vilão quando ele já estava morto.";
					break;
				case "HEY! GIVE IT BACK!":
					sceneText.text = "EI! DEVOLVA!";
					break;
				case "Lose your gun.":
					sceneText.text = "Perdeu sua arma.";
					break;
				case "IT'S NOT YOUR LUCKY DAY":
					sceneText.text = "ESSE NÃO É O SEU DIA DE SORTE";
					break;
				case "Disarm a bad guy.":
					sceneText.text = "Desarmou um vilão.";
					break;
				case "YOU'RE SO KIND!":
					sceneText.text = "VOCÊ É TÃO GENTIL!";
					break;
				case "Didn't kill an innocent.":
					sceneText.text = "Não matou um inocente.";
					break;
				case "YOU'RE SUCH A BAD PERSON":
					sceneText.text = "VOCÊ É UMA PESSOA TÃO MÁ";
					break;
				case "Killed an innocent.":
					sceneText.text = "Matou um inocente.";
					break;
				case "BABY STEPS: MY FIRST MISFIRE":
					sceneText.text = "PRIMEIROS PASSOS: MEU PRIMEIRO ERRO";
					break;
				case "Tried to shoot too early.":
					sceneText.text = "Tentou atirar muito cedo.";
					break;
				case "DEATH IS ONLY THE BEGINNING":
					sceneText.text = "A MORTE É APENAS O COMEÇO";
					break;
				case "Pooli died.":
					sceneText.text = "Pooli morreu.";
					break;
				case "BORN TO BE A GUN SLINGER":
					sceneText.text = "NASCIDO PARA SER UM ATIRADOR";
					break;
				case "Shoot a bullet, then disarm a bad guy, then kill them.":
					sceneText.text = "Atirou uma bala, desarmou o vilão e então o matou.";
					break;
				case "LOVE AT FIRST SIGHT":
					sceneText.text = "AMOR À PRIMEIRA VISTA";
					break;
				case "Two bullets collided.":
					sceneText.text = "Duas balas se encontraram.";
					break;
				case "WELL, THAT'S LUCKY!":
					sceneText.text = "QUE SORTE!";
					break;
				case "Misfired, then a bad guy missed.":
					sceneText.text = "Errou e o vilão perdeu.";
					break;
				case "BOTTLE CAP'D":
					// Maps to itself, so this Text is matched and rewritten with the same string
					// on every frame.
					sceneText.text = "BOTTLE CAP'D";
					break;
				case "Killed by a bottle.":
					sceneText.text = "Morto por uma garrafa.";
					break;
				case "SLICE & DICE":
					sceneText.text = "EXPLOSÃO";
					break;
				case "Unlocked the Razor Bullets.":
					sceneText.text = "Desbloqueou as Balas Gilete.";
					break;
				case "HEADS WILL ROLL":
					sceneText.text = "CABEÇAS VÃO ROLAR";
					break;
				case "Blew of an enemies head.":
					sceneText.text = "Arrancou a cabeça de um inimigo.";
					break;
				case "BREAK A LEG":
					sceneText.text = "QUEBRE A PERNA";
					break;
				case "Blew of an enemies leg.":
					sceneText.text = "Arrancou a perna de um inimigo.";
					break;
				case "SHAKE MY STRONG HAND":
					sceneText.text = "APERTE A MINHA MÃO";
					break;
				case "Blew of an enemies hand.":
					sceneText.text = "Arrancou a mão de um inimigo.";
					break;
				case "GET IN MY BELLY":
					sceneText.text = "VENHA PRA MINHA BARRIGA";
					break;
				case "Unlocked the Absorbing Bullets.":
					sceneText.text = "Desbloqueou Balas Absorvíveis.";
					break;
				case "OM NOM NOM":
					sceneText.text = "GLUMP GLUMP GLUMP";
					break;
				case "Swallowed an enemies bullet.":
					sceneText.text = "Engoliu a bala de um inimigo.";
					break;
				case "BLINK AND YOU'LL MISS IT":
					sceneText.text = "PISCOU, PERDEU";
					break;
				case "Unlocked the Instant Bullets.":
					sceneText.text = "Desbloqueou a Bala Instantânea.";
					break;
				case "THEY DIDN'T SEE IT COMING":
					sceneText.text = "ELES NÃO VIRAM CHEGAR";
					break;
				case "Killed an enemy with an Instant Bullet.":
					sceneText.text = "Matou um inimigo com uma Bala Instantânea.";
					break;
				case "SMASHING":
					sceneText.text = "DESPEDACE";
					break;
				case "Shot a glass bottle.":
					sceneText.text = "Atirou uma garrafa de vidro.";
					break;
				case "RECYCLING":
					sceneText.text = "RECICLAGEM";
					break;
				// As in the Russian table, the count of 100 is part of the key and must match
				// exactly.
				case "Shot 100 bottles.":
					sceneText.text = "Atirou 100 garrafas.";
					break;
				case "NICE SPECS":
					// Another entry that maps to itself and is therefore reassigned on every
					// frame.
					sceneText.text = "NICE SPECS";
					break;
				case "Shot off an enemies glasses.":
					sceneText.text = "Disparou fora os óculos de um inimigo.";
					break;
				case "STOP PLAYING WITH YOURSELF":
					sceneText.text = "PARE DE BRINCAR SOZINHO";
					break;
				case "Played a Versus game.":
					sceneText.text = "Jogou um jogo contra.";
					break;
				}
			}
			// Ends the Portuguese section, which C# requires here too. No section exists after it,
			// so any other language value does nothing.
			break;
		}
	}
}
