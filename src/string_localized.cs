/*
 * Maps the player's language to one of the thirteen languages in LIST_LANGUAGE_OBJ and keeps that
 * choice in PlayerPrefs. LANGUAGE_INIT sets the shared static language_selected from the saved
 * setting, or from the device language on first start, and LANGUAGE_SELECT changes and saves it.
 * Each text method passes its translations to text(). That method finds the position of
 * language_selected in LIST_LANGUAGE_OBJ and returns the argument at that same position. The list
 * order is therefore the contract between the language table and every translation call, and any
 * key that is unset or unlisted reads as English.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class string_localized
{
	/// <summary>
	/// Holds the key that text() looks up. It stays null until LANGUAGE_INIT or LANGUAGE_SELECT
	/// runs, and until then text() returns the first (English) argument because no key equals null.
	/// It is public, so an assignment made anywhere other than these two methods is not written to
	/// PlayerPrefs.
	/// </summary>
	public static string language_selected;
	/// <summary>
	/// PlayerPrefs key under which the chosen language key is stored: LANGUAGE_INIT reads it and
	/// LANGUAGE_SELECT writes it.
	/// </summary>
	private static string SETTING_LANGUAGE = "SETTING_LANGUAGE";

	/// <summary>
	/// Pairs a language key with the name shown for it; here instances appear only in
	/// LIST_LANGUAGE_OBJ.
	/// </summary>
	public class language_obj
	{
		/// <summary>
		/// Must match the Application.systemLanguage enum name, for device detection in
		/// LANGUAGE_INIT, and also the value held in language_selected, for text() lookups. Both
		/// comparisons use an exact, case-sensitive Equals.
		/// </summary>
		public string languageKey;
		public string languageDisplayName;
	}

	/// <summary>
	/// Position in this list is the index text() uses, so the nth entry's translation must be the
	/// nth argument of each text() call: English comes first at 0 and Indonesian last at 12.
	/// Inserting a language shifts every later position. Appending one needs an extra argument in
	/// each call, or selecting that language throws IndexOutOfRangeException. The keys are consts
	/// declared below; consts are compile-time values, so this initializer can use them before
	/// their declaration.
	/// </summary>
	public static List<language_obj> LIST_LANGUAGE_OBJ = new List<language_obj> {
		new language_obj {languageKey = EN, languageDisplayName = "English"},
		new language_obj {languageKey = RU, languageDisplayName = "Russian"},
		new language_obj {languageKey = PO, languageDisplayName = "Português do Brasil"},
		new language_obj {languageKey = VN, languageDisplayName = "Vietnamese"},
		new language_obj {languageKey = TR, languageDisplayName = "Turkish"},
		new language_obj {languageKey = DE, languageDisplayName = "Deutsch"},
		new language_obj {languageKey = FR, languageDisplayName = "Français"},
		new language_obj {languageKey = ES, languageDisplayName = "Español"},
		new language_obj {languageKey = KR, languageDisplayName = "Korean"},
		new language_obj {languageKey = JP, languageDisplayName = "日本語"},
		new language_obj {languageKey = CN, languageDisplayName = "简体中文"},
		new language_obj {languageKey = TW, languageDisplayName = "繁體中文"},
		new language_obj {languageKey = ID, languageDisplayName = "Bahasa Indonesia"}
	};

	// language key consts
	private const string EN = "English";
	/// <summary>
	/// Each value spells a UnityEngine.SystemLanguage member name, which is what
	/// Application.systemLanguage.ToString() yields, so LANGUAGE_INIT can match a device language
	/// by plain string comparison.
	/// </summary>
	private const string RU = "Russian";
	/// <summary>
	/// This single Portuguese key backs the Brazilian Portuguese entry in the list, so a device
	/// reporting Portuguese gets that translation.
	/// </summary>
	private const string PO = "Portuguese";
	private const string VN = "Vietnamese";
	private const string TR = "Turkish";
	private const string DE = "German";
	private const string FR = "French";
	private const string ES = "Spanish";
	private const string KR = "Korean";
	private const string JP = "Japanese";
	/// <summary>
	/// Only the two explicit Chinese members match. A device reporting SystemLanguage.Chinese gives
	/// "Chinese", which equals no key and falls back to English.
	/// </summary>
	private const string CN = "ChineseSimplified";
	private const string TW = "ChineseTraditional";
	/// <summary>
	/// Italian has a key but no entry in LIST_LANGUAGE_OBJ. An Italian device therefore defaults to
	/// English, and a language_selected of "Italian" finds no index in text(), which then returns
	/// the first argument.
	/// </summary>
	private const string IT = "Italian";
	private const string ID = "Indonesian";

	/// <summary>
	/// Reads the saved language; on a first start the device language when it is listed, else
	/// English.
	/// </summary>
	public static void LANGUAGE_INIT()
	{
		// Turns the enum into its name, for example SystemLanguage.German becomes "German", the
		// same string as DE.
		string device_language = Application.systemLanguage.ToString();
		// Exists checks against the list, not the consts, so only listed keys are accepted. A
		// French device gives "French" and is kept, while a Polish one gives "Polish", matches
		// nothing, and EN is used.
		string language_default = LIST_LANGUAGE_OBJ.Exists(lo => lo.languageKey.Equals(device_language)) ? device_language : EN;
		// The saved setting wins when present; the device-based default applies only while
		// SETTING_LANGUAGE has never been written. Once a language is saved, a later change of
		// device language does not override it.
		language_selected = PlayerPrefs.GetString(SETTING_LANGUAGE, language_default);
	}

	/// <summary>
	/// Takes the top-level language_obj type, not the nested class above, and uses its unity_id as
	/// the new key. A null argument throws before anything is set.
	/// </summary>
	public static void LANGUAGE_SELECT(global::language_obj lo)
	{
		// The new key takes effect on the next text() call; strings fetched earlier stay in the
		// old language.
		language_selected = lo.unity_id;
		// Persisting here lets LANGUAGE_INIT restore this choice on the next start instead of the
		// device default. A unity_id that matches no listed key is saved as is, and text() then
		// falls back to the first argument.
		PlayerPrefs.SetString(SETTING_LANGUAGE, language_selected);
	}

	/// <summary>
	/// Takes one text for each language, in the order of LIST_LANGUAGE_OBJ, and returns the one of
	/// the selected language.
	/// </summary>
	static string text(params string[] texts)
	{
		// Runs a linear search on each call; a null or unlisted language_selected yields -1. For
		// example, "Korean" is the ninth entry, so it gets index 8.
		int index = LIST_LANGUAGE_OBJ.FindIndex(lo => lo.languageKey.Equals(language_selected));
		// Maps -1 to 0, the English argument. A found index beyond the number of texts passed
		// throws IndexOutOfRangeException, and the params array is newly allocated on each call.
		return texts[index < 0 ? 0 : index];
	}

	// texts ===================================================================================

	public static string again()
	{
		// Traced: language_selected "Russian" gives index 1 and "Ещё раз"; "Indonesian" gives
		// index 12 and "Lagi".
		return text("Again", "Ещё раз", "De novo", "Lần nữa", "Tekrar", "Nochmal", "Encore", "Otra vez", "다시", "もう一度", "再来", "再來", "Lagi");
	}

	public static string and_many_more___()
	{
		return text("and many more...", "и многое другое...", "e muito mais...", "và nhiều hơn nữa...", "ve daha fazlası...", "und vieles mehr...", "et bien plus encore...", "y mucho más...", "그 밖에도 많아요...", "ほかにもたくさん...", "还有更多...", "還有更多...", "dan masih banyak lagi...");
	}

	public static string beginner()
	{
		// Simplified and Traditional Chinese share the same text here, but both positions must
		// still be filled because text() picks by index, not by value.
		return text("Beginner", "Новичок", "Iniciante", "Người mới", "Başlangıç", "Anfänger", "Débutant", "Principiante", "초보자", "初心者", "新手", "新手", "Pemula");
	}

	public static string click_to_get()
	{
		return text("Click to get", "Нажми, чтобы получить", "Clique para obter", "Nhấn để nhận", "Almak için tıkla", "Zum Abholen klicken", "Clique pour obtenir", "Haz clic para obtener", "클릭하여 받기", "クリックして受け取る", "点击领取", "點擊領取", "Klik untuk mendapatkan");
	}

	public static string click_to_see()
	{
		return text("Click to see", "Нажми, чтобы посмотреть", "Clique para ver", "Nhấn để xem", "Görmek için tıkla", "Zum Ansehen klicken", "Clique pour voir", "Haz clic para ver", "클릭하여 보기", "クリックして見る", "点击查看", "點擊查看", "Klik untuk melihat");
	}

	public static string come_and_catch_me_()
	{
		return text("Come and catch me!", "Давай, поймай меня!", "Venha me pegar!", "Đến bắt tớ đi!", "Gel de yakala beni!", "Komm und fang mich!", "Viens m'attraper !", "¡Ven y atrápame!", "나를 잡아 봐!", "捕まえてごらん!", "快来抓我吧!", "快來抓我吧!", "Ayo tangkap aku!");
	}

	public static string come_and_grab_sweets_()
	{
		return text("Come and grab sweets!", "Беги за сладостями!", "Venha pegar doces!", "Đến lấy kẹo nào!", "Gel, şekerleri kap!", "Komm und schnapp dir Süßigkeiten!", "Viens attraper des bonbons !", "¡Ven y atrapa dulces!", "와서 사탕을 가져가!", "お菓子を取りにおいで!", "快来抢糖果吧!", "快來搶糖果吧!", "Ayo ambil permennya!");
	}

	public static string come_catch_it___()
	{
		return text("Come catch it...", "Давай, лови...", "Venha pegar...", "Đến bắt nó nào...", "Gel, yakala onu...", "Komm, fang es...", "Viens l'attraper...", "Ven a atraparlo...", "와서 잡아 봐...", "捕まえにおいで...", "快来抓住它...", "快來抓住它...", "Ayo tangkap...");
	}

	public static string congratulations_()
	{
		return text("Congratulations!", "Поздравляем!", "Parabéns!", "Chúc mừng!", "Tebrikler!", "Glückwunsch!", "Félicitations !", "¡Felicidades!", "축하합니다!", "おめでとう!", "恭喜!", "恭喜!", "Selamat!");
	}

	public static string day()
	{
		return text("Day", "День", "Dia", "Ngày", "Gün", "Tag", "Jour", "Día", "일", "日", "天", "天", "Hari");
	}

	public static string diamonds()
	{
		return text("Diamonds", "Алмазы", "Diamantes", "Kim cương", "Elmas", "Diamanten", "Diamants", "Diamantes", "다이아몬드", "ダイヤモンド", "钻石", "鑽石", "Berlian");
	}

	public static string free()
	{
		// The repeated word "Gratis" still sits at its own positions: 5 for German, 7 for Spanish
		// and 12 for Indonesian.
		return text("Free", "Бесплатно", "Grátis", "Miễn phí", "Ücretsiz", "Gratis", "Gratuit", "Gratis", "무료", "無料", "免费", "免費", "Gratis");
	}

	public static string get()
	{
		return text("Get", "Получить", "Obter", "Nhận", "Al", "Holen", "Obtenir", "Obtener", "받기", "ゲット", "获取", "取得", "Dapatkan");
	}

	public static string gifts_are_yours_()
	{
		return text("Gifts are yours!", "Подарки твои!", "Os presentes são seus!", "Quà là của bạn!", "Hediyeler senin!", "Die Geschenke gehören dir!", "Les cadeaux sont à toi !", "¡Los regalos son tuyos!", "선물은 네 거야!", "プレゼントはキミのもの!", "礼物归你啦!", "禮物歸你啦!", "Hadiahnya untukmu!");
	}

	public static string go()
	{
		return text("Go", "Вперёд", "Ir", "Đi", "Git", "Los", "Allez", "Vamos", "이동", "ゴー", "前往", "前往", "Ayo");
	}

	public static string grown_up_only()
	{
		return text("Grown-ups only", "Только для взрослых", "Apenas para adultos", "Chỉ dành cho người lớn", "Sadece yetişkinler için", "Nur für Erwachsene", "Réservé aux adultes", "Solo para adultos", "어른 전용", "大人の方のみ", "仅限大人", "僅限大人", "Khusus orang dewasa");
	}

	public static string help()
	{
		return text("Help", "Помощь", "Ajuda", "Trợ giúp", "Yardım", "Hilfe", "Aide", "Ayuda", "도움말", "ヘルプ", "帮助", "說明", "Bantuan");
	}

	public static string home()
	{
		return text("Home", "Главная", "Início", "Trang chủ", "Ana Sayfa", "Startseite", "Accueil", "Inicio", "홈", "ホーム", "主页", "首頁", "Beranda");
	}

	public static string language()
	{
		return text("Language", "Язык", "Idioma", "Ngôn ngữ", "Dil", "Sprache", "Langue", "Idioma", "언어", "言語", "语言", "語言", "Bahasa");
	}

	public static string like_us_on_facebook()
	{
		return text("Like us on Facebook", "Поставь нам лайк в Facebook", "Curta-nos no Facebook", "Thích chúng tôi trên Facebook", "Bizi Facebook'ta beğen", "Like uns auf Facebook", "Aime-nous sur Facebook", "Danos un Me gusta en Facebook", "페이스북에서 좋아요를 눌러 주세요", "Facebookでいいねしてね", "在 Facebook 上为我们点赞", "在 Facebook 上幫我們按讚", "Sukai kami di Facebook");
	}

	public static string love()
	{
		return text("Love", "Любовь", "Amor", "Tình yêu", "Sevgi", "Liebe", "Amour", "Amor", "사랑", "ラブ", "爱心", "愛心", "Cinta");
	}

	public static string more_games()
	{
		return text("More games", "Больше игр", "Mais jogos", "Thêm trò chơi", "Daha fazla oyun", "Mehr Spiele", "Plus de jeux", "Más juegos", "더 많은 게임", "その他のゲーム", "更多游戏", "更多遊戲", "Game lainnya");
	}

	public static string music()
	{
		return text("Music", "Музыка", "Música", "Âm nhạc", "Müzik", "Musik", "Musique", "Música", "음악", "音楽", "音乐", "音樂", "Musik");
	}

	public static string my_god__you_re_so_lucky_()
	{
		return text("My god, you're so lucky!", "Вот это да, тебе так повезло!", "Nossa, você tem muita sorte!", "Trời ơi, bạn thật may mắn!", "Vay canına, çok şanslısın!", "Meine Güte, du hast so viel Glück!", "Oh là là, tu as tellement de chance !", "¡Dios mío, qué suerte tienes!", "세상에, 정말 운이 좋구나!", "すごい、キミは本当にラッキーだね!", "天哪，你太幸运了!", "天啊，你太幸運了!", "Wah, kamu beruntung sekali!");
	}

	public static string need()
	{
		return text("Need", "Нужны", "Precisa de", "Cần", "Gerekli", "Benötigt", "Besoin de", "Necesitas", "필요", "必要", "需要", "需要", "Butuh");
	}

	public static string new_game_play__absolutely_addictive_()
	{
		return text("New game play, absolutely addictive!", "Новый геймплей, затягивает с головой!", "Nova jogabilidade, totalmente viciante!", "Lối chơi mới, cực kỳ gây nghiện!", "Yeni oynanış, tam bir bağımlılık!", "Neues Gameplay, absolut süchtig machend!", "Nouveau gameplay, absolument addictif !", "¡Nueva jugabilidad, totalmente adictiva!", "새로운 게임 플레이, 완전 중독성 있어요!", "新しいゲームプレイ、やみつきになること間違いなし!", "全新玩法，超级上瘾!", "全新玩法，超級上癮!", "Gameplay baru, benar-benar bikin ketagihan!");
	}

	public static string next()
	{
		return text("Next", "Далее", "Próximo", "Tiếp theo", "İleri", "Weiter", "Suivant", "Siguiente", "다음", "次へ", "下一个", "下一個", "Berikutnya");
	}

	public static string no_internet_connection__please_check___()
	{
		return text("No internet connection, please check...", "Нет подключения к интернету, проверь, пожалуйста...", "Sem conexão com a internet, verifique...", "Không có kết nối Internet, vui lòng kiểm tra...", "İnternet bağlantısı yok, lütfen kontrol et...", "Keine Internetverbindung, bitte überprüfen...", "Pas de connexion Internet, vérifie s'il te plaît...", "No hay conexión a Internet, por favor, compruébala...", "인터넷 연결이 없어요, 확인해 주세요...", "インターネットに接続されていません。確認してください...", "无网络连接，请检查...", "沒有網路連線，請檢查...", "Tidak ada koneksi internet, silakan periksa...");
	}

	public static string nothing_to_restore()
	{
		return text("Nothing to restore", "Нечего восстанавливать", "Nada para restaurar", "Không có gì để khôi phục", "Geri yüklenecek bir şey yok", "Nichts wiederherzustellen", "Rien à restaurer", "Nada que restaurar", "복원할 항목이 없습니다", "復元するものはありません", "没有可恢复的内容", "沒有可還原的項目", "Tidak ada yang perlu dipulihkan");
	}

	public static string off()
	{
		return text("Off", "Выкл", "Desligado", "Tắt", "Kapalı", "Aus", "Désactivé", "Desactivado", "끄기", "オフ", "关", "關", "Mati");
	}

	public static string on()
	{
		return text("On", "Вкл", "Ligado", "Bật", "Açık", "An", "Activé", "Activado", "켜기", "オン", "开", "開", "Hidup");
	}

	public static string play()
	{
		return text("Play", "Играть", "Jogar", "Chơi", "Oyna", "Spielen", "Jouer", "Jugar", "플레이", "プレイ", "开始", "開始", "Main");
	}

	public static string please_wait___()
	{
		return text("Please wait...", "Пожалуйста, подожди...", "Por favor, aguarde...", "Vui lòng chờ...", "Lütfen bekle...", "Bitte warten...", "Patiente un instant...", "Por favor, espera...", "잠시만 기다려 주세요...", "お待ちください...", "请稍候...", "請稍候...", "Mohon tunggu...");
	}

	public static string preparing()
	{
		return text("Preparing", "Подготовка", "Preparando", "Đang chuẩn bị", "Hazırlanıyor", "Wird vorbereitet", "Préparation", "Preparando", "준비 중", "準備中", "准备中", "準備中", "Menyiapkan");
	}

	public static string rate_us_now_()
	{
		return text("Rate us now!", "Оцени нас сейчас!", "Avalie-nos agora!", "Đánh giá ngay!", "Bizi şimdi değerlendir!", "Bewerte uns jetzt!", "Note-nous maintenant !", "¡Califícanos ahora!", "지금 평가해 주세요!", "今すぐ評価してね!", "立即为我们评分!", "立即為我們評分!", "Beri kami nilai sekarang!");
	}

	public static string recover_purchase_records_successfully()
	{
		return text("Recover purchase records successfully", "Покупки успешно восстановлены", "Compras restauradas com sucesso", "Khôi phục lịch sử mua hàng thành công", "Satın alımlar başarıyla geri yüklendi", "Käufe erfolgreich wiederhergestellt", "Achats restaurés avec succès", "Compras restauradas con éxito", "구매 내역을 성공적으로 복원했습니다", "購入履歴を復元しました", "购买记录恢复成功", "購買紀錄還原成功", "Riwayat pembelian berhasil dipulihkan");
	}

	public static string recover_the_purchase()
	{
		return text("Recover the purchase", "Восстановить покупки", "Restaurar compras", "Khôi phục giao dịch mua", "Satın alımları geri yükle", "Käufe wiederherstellen", "Restaurer les achats", "Restaurar compras", "구매 복원", "購入を復元", "恢复购买", "還原購買項目", "Pulihkan pembelian");
	}

	public static string remove_ads()
	{
		return text("Remove ads", "Убрать рекламу", "Remover anúncios", "Xóa quảng cáo", "Reklamları kaldır", "Werbung entfernen", "Supprimer les pubs", "Quitar anuncios", "광고 제거", "広告を削除", "移除广告", "移除廣告", "Hapus iklan");
	}

	public static string restart()
	{
		return text("Restart", "Заново", "Reiniciar", "Chơi lại", "Yeniden başlat", "Neustart", "Recommencer", "Reiniciar", "다시 시작", "リスタート", "重新开始", "重新開始", "Mulai ulang");
	}

	public static string reward()
	{
		return text("Reward", "Награда", "Recompensa", "Phần thưởng", "Ödül", "Belohnung", "Récompense", "Recompensa", "보상", "ごほうび", "奖励", "獎勵", "Hadiah");
	}

	public static string save_data()
	{
		return text("Save data", "Сохранить данные", "Salvar dados", "Lưu dữ liệu", "Verileri kaydet", "Daten speichern", "Sauvegarder les données", "Guardar datos", "데이터 저장", "データを保存", "保存数据", "儲存資料", "Simpan data");
	}

	public static string settings()
	{
		return text("Settings", "Настройки", "Configurações", "Cài đặt", "Ayarlar", "Einstellungen", "Paramètres", "Ajustes", "설정", "設定", "设置", "設定", "Pengaturan");
	}

	public static string share_to_facebook()
	{
		return text("Share to Facebook", "Поделиться в Facebook", "Compartilhar no Facebook", "Chia sẻ lên Facebook", "Facebook'ta paylaş", "Auf Facebook teilen", "Partager sur Facebook", "Compartir en Facebook", "페이스북에 공유", "Facebookでシェア", "分享到 Facebook", "分享到 Facebook", "Bagikan ke Facebook");
	}

	public static string sound()
	{
		return text("Sound", "Звук", "Som", "Âm thanh", "Ses", "Ton", "Son", "Sonido", "사운드", "サウンド", "音效", "音效", "Suara");
	}

	public static string success()
	{
		// Japanese, Simplified Chinese and Traditional Chinese all read "成功" here, at indices 9,
		// 10 and 11.
		return text("Success", "Успех", "Sucesso", "Thành công", "Başarı", "Erfolg", "Succès", "Éxito", "성공", "成功", "成功", "成功", "Sukses");
	}

	public static string successful()
	{
		// Differs from success() in several languages, so the two are not interchangeable. For
		// example, Portuguese at index 2 gives "Concluído com sucesso" here rather than "Sucesso".
		return text("Successful", "Успешно", "Concluído com sucesso", "Thành công", "Başarılı", "Erfolgreich", "Réussi", "Completado con éxito", "성공", "成功しました", "成功", "成功", "Berhasil");
	}

	public static string successful_purchase__diamonds_credited_()
	{
		return text("Successful purchase, diamonds credited!", "Покупка прошла успешно, алмазы зачислены!", "Compra concluída, diamantes creditados!", "Mua thành công, đã cộng kim cương!", "Satın alma başarılı, elmaslar eklendi!", "Kauf erfolgreich, Diamanten gutgeschrieben!", "Achat réussi, diamants crédités !", "¡Compra realizada, diamantes acreditados!", "구매 성공, 다이아몬드가 지급되었습니다!", "購入完了、ダイヤモンドが付与されました!", "购买成功，钻石已到账!", "購買成功，鑽石已入帳!", "Pembelian berhasil, berlian sudah ditambahkan!");
	}

	public static string tap_to_play()
	{
		return text("Tap to play", "Нажми, чтобы играть", "Toque para jogar", "Chạm để chơi", "Oynamak için dokun", "Tippen zum Spielen", "Touche pour jouer", "Toca para jugar", "터치하여 플레이", "タップしてプレイ", "点击开始", "點擊開始", "Ketuk untuk bermain");
	}

	public static string thank_you()
	{
		return text("Thank you", "Спасибо", "Obrigado", "Cảm ơn", "Teşekkürler", "Danke", "Merci", "Gracias", "감사합니다", "ありがとう", "谢谢", "謝謝", "Terima kasih");
	}

	public static string today_s_gift()
	{
		return text("Today's gift", "Подарок дня", "Presente de hoje", "Quà hôm nay", "Günün hediyesi", "Heutiges Geschenk", "Cadeau du jour", "Regalo de hoy", "오늘의 선물", "今日のプレゼント", "今日礼物", "今日禮物", "Hadiah hari ini");
	}

	public static string try_again()
	{
		return text("Try again", "Попробуй ещё раз", "Tente novamente", "Thử lại", "Tekrar dene", "Nochmal versuchen", "Réessaie", "Inténtalo de nuevo", "다시 시도", "もう一度挑戦", "再试一次", "再試一次", "Coba lagi");
	}

	public static string unlock()
	{
		return text("Unlock", "Открыть", "Desbloquear", "Mở khóa", "Kilidi aç", "Freischalten", "Débloquer", "Desbloquear", "잠금 해제", "アンロック", "解锁", "解鎖", "Buka");
	}

	public static string unlocked_successfully_()
	{
		// The text ends with a colon and nothing after it; text() adds nothing, so anything shown
		// after the colon is not produced here.
		return text("Unlocked successfully:", "Успешно открыто:", "Desbloqueado com sucesso:", "Mở khóa thành công:", "Kilit başarıyla açıldı:", "Erfolgreich freigeschaltet:", "Débloqué avec succès :", "Desbloqueado con éxito:", "잠금 해제 성공:", "アンロック成功:", "解锁成功:", "解鎖成功:", "Berhasil dibuka:");
	}

	public static string waiting_for_you_()
	{
		return text("Waiting for you!", "Ждёт тебя!", "Esperando por você!", "Đang chờ bạn!", "Seni bekliyor!", "Wartet auf dich!", "T'attend !", "¡Te está esperando!", "너를 기다리고 있어!", "キミを待ってるよ!", "正在等你!", "正在等你!", "Menunggumu!");
	}

	public static string watch_a_video()
	{
		return text("Watch a video", "Посмотри видео", "Assista a um vídeo", "Xem video", "Bir video izle", "Sieh dir ein Video an", "Regarde une vidéo", "Mira un video", "동영상 보기", "動画を見る", "观看视频", "觀看影片", "Tonton video");
	}

	public static string watch_video_for_free_diamonds_()
	{
		return text("Watch video for free diamonds!", "Смотри видео и получай бесплатные алмазы!", "Assista a um vídeo e ganhe diamantes grátis!", "Xem video để nhận kim cương miễn phí!", "Ücretsiz elmas için video izle!", "Video ansehen und gratis Diamanten holen!", "Regarde une vidéo pour des diamants gratuits !", "¡Mira un video y gana diamantes gratis!", "동영상을 보고 무료 다이아몬드를 받으세요!", "動画を見て無料ダイヤモンドをゲット!", "观看视频领取免费钻石!", "觀看影片領取免費鑽石!", "Tonton video untuk berlian gratis!");
	}

	public static string win_bonus()
	{
		return text("Win bonus", "Бонус за победу", "Bônus de vitória", "Thưởng chiến thắng", "Kazanma bonusu", "Siegesbonus", "Bonus de victoire", "Bono de victoria", "승리 보너스", "勝利ボーナス", "胜利奖励", "勝利獎勵", "Bonus kemenangan");
	}

	public static string you_ve_received_rewards_today()
	{
		// As with the other text methods, the translation is chosen at call time from
		// language_selected, so a call before LANGUAGE_INIT or LANGUAGE_SELECT returns the English
		// wording.
		return text("You've received rewards today", "Сегодняшние награды уже получены", "Você já recebeu as recompensas de hoje", "Bạn đã nhận phần thưởng hôm nay rồi", "Bugünkü ödüllerini aldın", "Du hast deine heutigen Belohnungen erhalten", "Tu as reçu tes récompenses du jour", "Ya recibiste las recompensas de hoy", "오늘의 보상을 이미 받았어요", "今日のごほうびは受け取り済みです", "今天的奖励已领取", "今天的獎勵已領取", "Kamu sudah menerima hadiah hari ini");
	}
}
