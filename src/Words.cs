/*
 * Holds every user-facing word as a public static string, initialised in English, so any script
 * can read them without a reference. On Awake the chosen appLanguage, or for MULTI the device's
 * system language, picks one Set method. That method overwrites the statics in place. Unity runs
 * Awake on objects active at scene load before any Start, so label scripts that fetch text in
 * Start see the localized values. The statics outlive this component, so once switched, the
 * language stays for the rest of the session.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Words : MonoBehaviour {

	/// <summary>
	/// Set in the Inspector and read only in Awake, so changing it later does nothing. If several
	/// Words objects wake, the last one to run decides the texts.
	/// </summary>
	public Language appLanguage;

	/// <summary>
	/// These are the default opponent names. Only SetRussian swaps this for a new list, so code
	/// still holding the old list object keeps the English names. The other languages leave the
	/// list as it is.
	/// </summary>
	public static List<string> bikerNames = new List<string>{"John Viper","Dude Storm","A. Blacksmith","Yellow Pit","Kanye Best","Dare Mary","Rex Hammer","Tina Kakdelaki","Nick Falcon","Max Thunder","Leo Crank"};
	/// <summary>
	/// Name shown for the player; every Set method replaces it.
	/// </summary>
	public static string playerName = "Player";

	//Texts
	//UNIVERSAL TEXTS
	public static string pause = "Pause";
	/// <summary>
	/// The fields below are the English defaults. The ENGLISH case shows them only if no earlier
	/// Words has already switched language.
	/// </summary>
	public static string restart = "Restart";
	public static string restore_purchases = "Restore purchases";
	public static string complete = "Complete";
	/// <summary>
	/// The field is named continu; continue is a C# keyword and would need an @ prefix to serve as
	/// a name.
	/// </summary>
	public static string continu = "Continue";
	public static string menu = "Menu";
	public static string failed = "Failed";
	/// <summary>
	/// Captions the clock outside time-attack mode; TimeText reads and uppercases it in Start.
	/// </summary>
	public static string time = "Time";
	public static string options = "Options";
	public static string start = "Start";
	public static string loading = "Loading";
	public static string race = "Race";
	public static string duel = "Duel";
	/// <summary>
	/// This is the timeAttack mode label; TimeText uses time_left, not this, for the clock caption.
	/// </summary>
	public static string timeAttack = "Timer";
	public static string yes = "Yes";
	public static string no = "No";
	public static string next = "Next";
	public static string enemies_defeated = "Knockouts";
	public static string health = "Health";
	public static string place = "Place";
	public static string victory = "Victory";
	public static string result = "Result";
	/// <summary>
	/// TotalText reads this once in Start, so a later language switch does not update a label that
	/// has already started.
	/// </summary>
	public static string total = "Total";
	public static string great = "Great";
	public static string excellent = "Excellent";
	public static string awesome = "Awesome";
	public static string fantastic = "Fantastic";
	public static string finish = "Finish";
	public static string not_bad = "Not Bad";
	public static string lose = "You Lose";
	public static string wrecked = "Wrecked";
	public static string kicked = "Kicked";
	public static string position = "Position";
	/// <summary>
	/// Captions the clock in time-attack mode.
	/// </summary>
	public static string time_left = "Time Left";  
	public static string out_of_time = "Out of Time";
	public static string hurry_up = "Hurry up!";
	public static string so_slow = "So slow";
	public static string price = "Price";
	public static string speed = "Speed";
	public static string acceleration = "Acceleration";
	public static string handling = "Handling";
	public static string back = "Back";
	public static string buy = "Buy";
	public static string select = "Select";
	public static string not_enough_money = "Not Enough Money";
	public static string garage = "Garage";
	public static string resume = "Resume";
	/// <summary>
	/// Only SetRussian replaces kmh; the other Set methods leave the English unit text.
	/// </summary>
	public static string kmh = "Km/h";
	public static string selected = "Selected";


	/// <summary>
	/// Each Set method writes over the current values rather than starting again from English. A
	/// language that skips a field therefore keeps whatever that field already held. The Debug.Log
	/// call only marks the call in the console.
	/// </summary>
	void Awake()
	{
		Debug.Log ("awake");
		switch (appLanguage) 
		{
		// MULTI follows Application.systemLanguage. A system language not listed here leaves all
		// texts as they are, which gives the English defaults when no language was set earlier.
		case Language.MULTI:
			if (Application.systemLanguage == SystemLanguage.Russian) {
				SetRussian ();
			} else if (Application.systemLanguage == SystemLanguage.Japanese) {
				SetJapanese ();
			} else if (Application.systemLanguage == SystemLanguage.French) {
				SetFrench ();
			} else if (Application.systemLanguage == SystemLanguage.German) {
				SetGerman ();
			}  else if (Application.systemLanguage == SystemLanguage.Korean) {
				SetKorean ();
			} else if (Application.systemLanguage == SystemLanguage.Portuguese) {
				SetPortuguese ();
			} else if (Application.systemLanguage == SystemLanguage.Spanish) {
				SetSpanish ();
			}  else if (Application.systemLanguage == SystemLanguage.Italian) {
				SetItalian ();
			}  else if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional) {
				SetChinese ();
			}
			break;
		case Language.CHINESE:
			SetChinese ();
			break;
		// ENGLISH calls nothing and relies on the static defaults being untouched.
		case Language.ENGLISH:
			break;
		case Language.FRENCH:
			SetFrench ();
			break;
		case Language.GERMAN:
			SetGerman ();
			break;
		case Language.ITALIAN:
			SetItalian ();
			break;
		case Language.JAPAN:
			SetJapanese ();
			break;
		case Language.KOREAN:
			SetKorean ();
			break;
		case Language.PORTUGUESE:
			SetPortuguese ();
			break;
		case Language.RUSSIAN:
			SetRussian ();
			break;
		case Language.SPANISH:
			SetSpanish ();
			break;
		}

	}

	/// <summary>
	/// The Russian set is the only one that also replaces kmh and the biker name list. It creates a
	/// new list object on every call.
	/// </summary>
	void SetRussian()
	{
		pause = "Пауза";
		restart = "Заново";
		restore_purchases = "Восстановить покупки";
		complete = "Пройдена";
		continu = "Продолжить";
		menu = "Меню";
		failed = "Провал";
		time = "Время";
		options = "Настройки";
		start = "Старт";
		loading = "Загрузка";
		race = "Гонка";
		duel = "Дуэль";
		timeAttack = "Время";
		yes = "Да";
		no = "Нет";
		next = "Далее";
		enemies_defeated = "Выбито";
		health = "Здоровье";
		place = "Место";
		victory = "Победа";
		result = "Результат";
		total = "Всего";
		great = "Великолепно";
		excellent = "Отлично";
		awesome = "Потрясающе";
		fantastic = "Фантастика";
		finish = "Финиш";
		not_bad = "Неплохо";
		lose = "Поражение";
		wrecked = "Разбился";
		kicked = "Cбит";
		position = "Позиция";
		time_left = "Осталось";
		out_of_time = "Время вышло";
		hurry_up = "Быстрее";
		so_slow = "Слишком медленно";
		price = "Цена";
		speed = "Скорость";
		acceleration = "Ускорение";
		handling = "Баланс";
		back = "Назад";
		buy = "Купить";
		select = "Выбрать";
		not_enough_money = "Недостаточно средств";
		garage = "Гараж";
		resume = "Продолжить";
		kmh = "Км/ч";
		selected = "Выбрано";

		// Eleven entries, matching the English list, so any position that is valid in one list is
		// valid in the other.
		bikerNames = new List<string>{"Джон Вайпер","Шторм","А.Блэксмит","Желтый Пит","Кани Бест","Дерзкая Мэри","Рекс Хаммер",
			"Тина Какделаки","Ник Фалкон","Макс Тандер","Лео Кранк"};
		playerName = "Игрок";
	}
	/// <summary>
	/// The Japanese set changes every text except kmh, plus playerName; bikerNames keeps its
	/// current value.
	/// </summary>
	void SetJapanese()
	{
		pause = "ポーズ";
		restart = "再起動";
		restore_purchases = "購入を復元";
		complete = "コンプリート";
		continu = "続く";
		menu = "メニュー";
		failed = "失敗";
		time = "時間";
		options = "オプション";
		start = "スタート";
		loading = "読み込み中";
		race = "レース";
		duel = "決闘";
		timeAttack = "タイマー";
		yes = "はい";
		no = "いいえ";
		next = "次";
		enemies_defeated = "ノックアウト";
		health = "健康";
		place = "場所";
		victory = "勝利";
		result = "結果";
		total = "合計";
		great = "すばらしいです";
		excellent = "優れた";
		awesome = "驚くばかり";
		fantastic = "ファンタスティック";
		finish = "フィニッシュ";
		not_bad = "悪くない";
		lose = "あなたは失う";
		wrecked = "惨めな";
		kicked = "キックド";
		position = "ポジション";
		time_left = "残り時間";
		out_of_time = "時間がなくなって";
		hurry_up = "急げ！";
		so_slow = "とても遅いです";
		price = "価格";
		speed = "速度";
		acceleration = "加速度";
		handling = "取り扱い";
		back = "バック";
		buy = "購入";
		select = "選択";
		not_enough_money = "お金が足りない";
		garage = "ガレージ";
		resume = "履歴書";

		playerName = "プレーヤー";
		selected = "選択された";
	}
	/// <summary>
	/// The French set covers the same fields as the Japanese one; kmh and bikerNames are not
	/// touched.
	/// </summary>
	void SetFrench()
	{
		pause = "Pause";
		restart = "Relancer";
		restore_purchases = "Restaurer les achats";
		complete = "Achevée";
		continu = "Continuer";
		menu = "Menu";
		failed = "Échoué";
		time = "Temps";
		options = "Options";
		start = "Commencer";
		loading = "Chargement";
		race = "Course";
		duel = "Duel";
		timeAttack = "Minuteur";
		yes = "Oui";
		no = "Non";
		next = "Prochain";
		enemies_defeated = "Knockouts";
		health = "Santé";
		place = "Endroit";
		victory = "La victoire";
		result = "Résultat";
		total = "Total";
		great = "Génial";
		excellent = "Excellent";
		awesome = "Impressionnant";
		fantastic = "Fantastique";
		finish = "Terminer";
		not_bad = "Pas mal";
		lose = "Tu as perdu";
		wrecked = "Détruit";
		kicked = "Un coup de pied";
		position = "Position";
		time_left = "Temps restant";
		out_of_time = "Hors du temps";
		hurry_up = "Dépêchez-vous!";
		so_slow = "Tellement lent";
		price = "Prix";
		speed = "La vitesse";
		acceleration = "Accélération";
		handling = "Manipulation";
		back = "Arrière";
		buy = "Acheter";
		select = "Sélectionner";
		not_enough_money = "Pas assez d'argent";
		garage = "Garage";
		resume = "Résumé";
		
		playerName = "Joueur";
		selected = "Choisi";
	}
	/// <summary>
	/// The German set is reached by the GERMAN option or by MULTI on a German system; kmh and
	/// bikerNames stay unchanged.
	/// </summary>
	void SetGerman()
	{
		pause = "Pause";
		restart = "Neustart";
		restore_purchases = "Einkäufe wiederherstelllen";
		complete = "Komplett";
		continu = "Fortfahren";
		menu = "Menü";
		failed = "Gescheitert";
		time = "Zeit";
		options = "Optionen";
		start = "Anfangen";
		loading = "Laden";
		race = "Rennen";
		duel = "Duell";
		timeAttack = "Timer";
		yes = "Ja";
		no = "Nein";
		next = "Nächster";
		enemies_defeated = "Knockouts";
		health = "Gesundheit";
		place = "Ort";
		victory = "Sieg";
		result = "Ergebnis";
		total = "Gesamt";
		great = "Groß";
		excellent = "Ausgezeichnet";
		awesome = "Genial";
		fantastic = "Fantastisch";
		finish = "Fertig";
		not_bad = "Nicht schlecht";
		lose = "Du verlierst";
		wrecked = "Zerstört";
		kicked = "Getreten";
		position = "Position";
		time_left = "Übrige Zeit";
		out_of_time = "Außerhalb der Zeit";
		hurry_up = "Beeile dich!";
		so_slow = "So langsam";
		price = "Preis";
		speed = "Geschwindigkeit";
		acceleration = "Beschleunigung";
		handling = "Handhabung";
		back = "Zurück";
		buy = "Kaufen";
		select = "Wählen";
		not_enough_money = "Nicht genug Geld";
		garage = "Garage";
		resume = "Fortsetzen";

		playerName = "Spieler";
		selected = "Ausgewählt";
	}
	/// <summary>
	/// The Korean set comes from KOREAN or from MULTI on a Korean system; it leaves kmh and
	/// bikerNames unchanged.
	/// </summary>
	void SetKorean()
	{
		pause = "중지";
		restart = "다시 시작";
		restore_purchases = "구입 회복";
		complete = "완전한";
		continu = "계속";
		menu = "메뉴";
		failed = "실패한";
		time = "시간";
		options = "옵션";
		start = "시작";
		loading = "로드 중";
		race = "경주";
		duel = "결투";
		timeAttack = "시간제 노동자";
		yes = "예";
		no = "아니";
		next = "다음 것";
		enemies_defeated = "녹아웃";
		health = "건강";
		place = "장소";
		victory = "승리";
		result = "결과";
		total = "합계";
		great = "큰";
		excellent = "우수한";
		awesome = "최고";
		fantastic = "환상적";
		finish = "끝";
		not_bad = "나쁘지 않다";
		lose = "너 잃는다.";
		wrecked = "파멸";
		kicked = "걷어차임";
		position = "위치";
		time_left = "남은 시간";
		out_of_time = "시간 중";
		hurry_up = "서둘러!";
		so_slow = "너무 느려";
		price = "가격";
		speed = "속도";
		acceleration = "가속";
		handling = "손질";
		back = "뒤로";
		buy = "사다";
		select = "고르다";
		not_enough_money = "돈이 충분치 않다";
		garage = "차고";
		resume = "이력서";

		playerName = "플레이어";
		selected = "선택된";
	}
	/// <summary>
	/// The Portuguese set comes from PORTUGUESE or from MULTI on a Portuguese system; kmh and
	/// bikerNames keep their values.
	/// </summary>
	void SetPortuguese()
	{
		pause = "Pausa";
		restart = "Reiniciar";
		restore_purchases = "Restaurar as compras";
		complete = "Completo";
		continu = "Continua";
		menu = "Menu";
		failed = "Falhou";
		time = "Tempo";
		options = "Opções";
		start = "Começar";
		loading = "Carregando";
		race = "Corrida";
		duel = "Duelo";
		timeAttack = "Cronô";
		yes = "Sim";
		no = "Não";
		next = "Próximo";
		enemies_defeated = "Knockouts";
		health = "Saúde";
		place = "Lugar";
		victory = "Vitória";
		result = "Resultado";
		total = "Total";
		great = "Ótimo";
		excellent = "Excelente";
		awesome = "Impressionante";
		fantastic = "Fantástico";
		finish = "Terminar";
		not_bad = "Não é ruim";
		lose = "Você perdeu";
		wrecked = "Naufragado";
		kicked = "Chutado";
		position = "Posição";
		time_left = "Tempo restante";
		out_of_time = "Fora do tempo";
		hurry_up = "Se apresse!";
		so_slow = "Tão lento";
		price = "Preço";
		speed = "Rapidez";
		acceleration = "Aceleração";
		handling = "Manipulação";
		back = "Costas";
		buy = "Comprar";
		select = "Selecionar";
		not_enough_money = "Dinheiro insuficiente";
		garage = "Garagem";
		resume = "Currículo";

		playerName = "Jogador";
		selected = "Selecionado";
	}
	/// <summary>
	/// The Spanish set has the same coverage as the other non-Russian methods: every text except
	/// kmh, plus playerName.
	/// </summary>
	void SetSpanish()
	{
		pause = "Pausa";
		restart = "Reiniciar";
		restore_purchases = "Restaurar las compras";
		complete = "Completar";
		continu = "Continúa";
		menu = "Menú";
		failed = "Ha fallado";
		time = "Tiempo";
		options = "Opciones";
		start = "Comenzar";
		loading = "Cargando";
		race = "Carrera";
		duel = "Duelo";
		timeAttack = "Minutero";
		yes = "Sí";
		no = "No";
		next = "Siguiente";
		enemies_defeated = "Knockouts";
		health = "Salud";
		place = "Lugar";
		victory = "Victoria";
		result = "Resultado";
		total = "Total";
		great = "Estupendo";
		excellent = "Excelente";
		awesome = "Increíble";
		fantastic = "Fantástico";
		finish = "Terminar";
		not_bad = "No está mal";
		lose = "Tú pierdes";
		wrecked = "Naufragó";
		kicked = "Golpeado";
		position = "Posición";
		time_left = "Tiempo restante";
		out_of_time = "Fuera de tiempo";
		hurry_up = "¡Darse prisa!";
		so_slow = "Muy lento";
		price = "Precio";
		speed = "Velocidad";
		acceleration = "Aceleración";
		handling = "Manejo";
		back = "Espalda";
		buy = "Comprar";
		select = "Seleccionar";
		not_enough_money = "Dinero insuficiente";
		garage = "Garaje";
		resume = "Currículum";

		playerName = "Jugador";
		selected = "Seleccionado";
	}
	/// <summary>
	/// The Italian set, like the other non-Russian ones, writes playerName and selected last and
	/// skips kmh and bikerNames.
	/// </summary>
	void SetItalian()
	{
		pause = "Pausa";
		restart = "Ricomincia";
		restore_purchases = "Ripristina gli acquisti";
		complete = "Completare";
		continu = "Continua";
		menu = "Menu";
		failed = "fallito";
		time = "Tempo";
		options = "Opzioni";
		start = "Avvia";
		loading = "Caricamento in corso";
		race = "Gara";
		duel = "Duello";
		timeAttack = "Timer";
		yes = "Sì";
		no = "No";
		next = "Il prossimo";
		enemies_defeated = "Knockouts";
		health = "Salute";
		place = "Posto";
		victory = "Vittoria";
		result = "Risultato";
		total = "Totale";
		great = "Grande";
		excellent = "Eccellente";
		awesome = "Eccezionale";
		fantastic = "Fantastico";
		finish = "Finire";
		not_bad = "Non male";
		lose = "Hai perso";
		wrecked = "Wrecked";
		kicked = "Preso a calci";
		position = "Posizione";
		time_left = "Tempo rimasto";
		out_of_time = "Fuori tempo";
		hurry_up = "Sbrigati!";
		so_slow = "Così lenta";
		price = "Prezzo";
		speed = "Velocità";
		acceleration = "Accelerazione";
		handling = "maneggio";
		back = "Indietro";
		buy = "Acquistare";
		select = "Selezionare";
		not_enough_money = "Non abbastanza soldi";
		garage = "Box auto";
		resume = "Curriculum vitae";

		playerName = "Giocatore";
		selected = "Selezionato";
	}
	/// <summary>
	/// The Chinese set is shared by CHINESE and by MULTI for any of the three Chinese system
	/// languages; kmh and bikerNames are left as they are.
	/// </summary>
	void SetChinese()
	{
		pause = "暫停";
		restart = "重新启动";
		restore_purchases = "恢复购买";
		complete = "完成";
		continu = "继续";
		menu = "菜单";
		failed = "失败了";
		time = "时间";
		options = "选项";
		start = "开始";
		loading = "載入中";
		race = "種族";
		duel = "決鬥";
		timeAttack = "計時器";
		yes = "是";
		no = "沒有";
		next = "下一個";
		enemies_defeated = "擊倒";
		health = "健康";
		place = "地點";
		victory = "勝利";
		result = "結果";
		total = "總";
		great = "大";
		excellent = "優秀";
		awesome = "真棒";
		fantastic = "奇妙";
		finish = "完";
		not_bad = "不錯";
		lose = "你輸了";
		wrecked = "失事";
		kicked = "踢";
		position = "位置";
		time_left = "剩下的時間";
		out_of_time = "過時了";
		hurry_up = "趕快！";
		so_slow = "太慢了";
		price = "價錢";
		speed = "速度";
		acceleration = "促進";
		handling = "處理";
		back = "背部";
		buy = "購買";
		select = "選擇";
		not_enough_money = "沒有足夠的資金";
		garage = "車庫";
		resume = "恢復";

		playerName = "播放機";
		selected = "选";
	}
}
