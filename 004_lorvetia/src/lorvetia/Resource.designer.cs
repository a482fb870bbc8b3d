#pragma warning disable 1591
namespace lorvetia {
	
	
	/// <summary>
	///  Wrapper for all application resources in project
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
		}
		
		/// <summary>
		///  Attribute resources.</summary>
		public partial class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
			
			public const int behindFadeDegree = 2130771978;
			
			public const int behindFadeEnabled = 2130771977;
			
			public const int behindOffset = 2130771970;
			
			public const int behindScrollScale = 2130771972;
			
			public const int behindWidth = 2130771971;
			
			public const int selectorDrawable = 2130771980;
			
			public const int selectorEnabled = 2130771979;
			
			public const int shadowDrawable = 2130771975;
			
			public const int shadowWidth = 2130771976;
			
			public const int touchModeAbove = 2130771973;
			
			public const int touchModeBehind = 2130771974;
			
			public const int viewAbove = 2130771968;
			
			public const int viewBehind = 2130771969;
		}
		
		/// <summary>
		///  Color resources.</summary>
		public partial class Color {
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
			
			public const int holo_blue_bright = 2131034112;
			
			public const int umeng_socialize_color_group = 2131034114;
			
			public const int umeng_socialize_comments_bg = 2131034113;
		}
		
		/// <summary>
		///  Dimension resources.</summary>
		public partial class Dimension {
			
			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
			
			public const int alphabet_size = 2131099652;
			
			public const int menu_header_line = 2131099650;
			
			public const int menu_header_padding_top = 2131099649;
			
			public const int menu_icon_side = 2131099651;
			
			public const int menu_item_padding = 2131099648;
			
			public const int umeng_socialize_pad_window_height = 2131099653;
			
			public const int umeng_socialize_pad_window_width = 2131099654;
		}
		
		/// <summary>
		///  Drawable resources.</summary>
		public partial class Drawable {
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
			
			public const int article_back = 2130837504;
			
			public const int article_btn_c = 2130837505;
			
			public const int article_btn_l = 2130837506;
			
			public const int article_btn_r = 2130837507;
			
			public const int article_f = 2130837508;
			
			public const int article_favorite = 2130837509;
			
			public const int article_s = 2130837510;
			
			public const int article_s_h = 2130837511;
			
			public const int article_share = 2130837796;
			
			public const int article_sharew = 2130837797;
			
			public const int article_sound = 2130837512;
			
			public const int article_t = 2130837513;
			
			public const int article_type = 2130837798;
			
			public const int article_typew = 2130837799;
			
			public const int article_x = 2130837514;
			
			public const int article_x_h = 2130837515;
			
			public const int bg_index_tc_1 = 2130837516;
			
			public const int BK123 = 2130837517;
			
			public const int border = 2130837800;
			
			public const int border_nav_h_1 = 2130837518;
			
			public const int border_top_1 = 2130837519;
			
			public const int btn_add_1 = 2130837520;
			
			public const int btn_addnewspaper_1 = 2130837521;
			
			public const int btn_back_1 = 2130837522;
			
			public const int btn_bandalist = 2130837801;
			
			public const int btn_bandapic = 2130837802;
			
			public const int btn_bj_1 = 2130837523;
			
			public const int btn_bj_h_1 = 2130837524;
			
			public const int btn_close_1 = 2130837525;
			
			public const int btn_date_1 = 2130837526;
			
			public const int btn_date_h_1 = 2130837527;
			
			public const int btn_db_1 = 2130837528;
			
			public const int btn_db_h_1 = 2130837529;
			
			public const int btn_dy = 2130837530;
			
			public const int btn_fx_1 = 2130837531;
			
			public const int btn_fx_h_1 = 2130837532;
			
			public const int btn_gg = 2130837533;
			
			public const int btn_jb_1 = 2130837534;
			
			public const int btn_jb_h_1 = 2130837535;
			
			public const int btn_login = 2130837536;
			
			public const int btn_lst_1 = 2130837537;
			
			public const int btn_lst_h_1 = 2130837538;
			
			public const int btn_ok = 2130837539;
			
			public const int btn_ok2 = 2130837540;
			
			public const int btn_payfalse = 2130837541;
			
			public const int btn_payok = 2130837542;
			
			public const int btn_photo = 2130837543;
			
			public const int btn_photo_h = 2130837544;
			
			public const int btn_pwd = 2130837545;
			
			public const int btn_rec = 2130837546;
			
			public const int btn_rec_h = 2130837547;
			
			public const int btn_reg = 2130837548;
			
			public const int btn_search_1 = 2130837549;
			
			public const int btn_search_2 = 2130837550;
			
			public const int btn_setting_1 = 2130837551;
			
			public const int btn_sz_1 = 2130837552;
			
			public const int btn_sz_h_1 = 2130837553;
			
			public const int btn_zl = 2130837554;
			
			public const int btn_zx = 2130837555;
			
			public const int button_bmquery = 2130837803;
			
			public const int Chicken = 2130837556;
			
			public const int class_bg = 2130837557;
			
			public const int class_cjjr = 2130837558;
			
			public const int class_cjzj = 2130837559;
			
			public const int class_dssh = 2130837560;
			
			public const int class_dyph = 2130837561;
			
			public const int class_hybk = 2130837562;
			
			public const int class_shjk = 2130837563;
			
			public const int class_sszz = 2130837564;
			
			public const int class_tyyd = 2130837565;
			
			public const int class_whsc = 2130837566;
			
			public const int class_ylss = 2130837567;
			
			public const int default_176_166 = 2130837568;
			
			public const int default_182_166 = 2130837569;
			
			public const int default_292_339 = 2130837570;
			
			public const int default_297_166 = 2130837571;
			
			public const int default_344_166 = 2130837572;
			
			public const int default_90_90 = 2130837573;
			
			public const int defaultshadow = 2130837574;
			
			public const int dg_bg = 2130837575;
			
			public const int dh_bg = 2130837576;
			
			public const int dz2 = 2130837804;
			
			public const int dz2w = 2130837805;
			
			public const int dz3 = 2130837806;
			
			public const int dz3w = 2130837807;
			
			public const int dz5 = 2130837808;
			
			public const int dz5w = 2130837809;
			
			public const int EditView = 2130837577;
			
			public const int EditView_focused = 2130837578;
			
			public const int EditView_normal = 2130837579;
			
			public const int evening = 2130837810;
			
			public const int font_l_1 = 2130837580;
			
			public const int font_l_h_1 = 2130837581;
			
			public const int font_n_1 = 2130837582;
			
			public const int font_n_h_1 = 2130837583;
			
			public const int font_s_1 = 2130837584;
			
			public const int font_s_h_1 = 2130837585;
			
			public const int fun1 = 2130837811;
			
			public const int fun2 = 2130837812;
			
			public const int fun3 = 2130837813;
			
			public const int fx_bg = 2130837586;
			
			public const int home0 = 2130837814;
			
			public const int home3 = 2130837815;
			
			public const int home_ziliao_1 = 2130837816;
			
			public const int homebg_120 = 2130837817;
			
			public const int IB1 = 2130837587;
			
			public const int IB2 = 2130837588;
			
			public const int IB3 = 2130837589;
			
			public const int IB4 = 2130837590;
			
			public const int IB5 = 2130837591;
			
			public const int IB6 = 2130837592;
			
			public const int IB7 = 2130837593;
			
			public const int ibutton_saveok = 2130837818;
			
			public const int ic_cat1 = 2130837819;
			
			public const int ic_cat10 = 2130837820;
			
			public const int ic_cat11 = 2130837821;
			
			public const int ic_cat2 = 2130837822;
			
			public const int ic_cat4 = 2130837823;
			
			public const int ic_cat6 = 2130837824;
			
			public const int ic_cat7 = 2130837825;
			
			public const int ic_cat8 = 2130837826;
			
			public const int ic_cat9 = 2130837827;
			
			public const int ic_launcher = 2130837828;
			
			public const int ic_pulltorefresh_arrow = 2130837594;
			
			public const int Icon = 2130837595;
			
			public const int icon = 2130837829;
			
			public const int icon_arrow_d = 2130837596;
			
			public const int icon_arrow_r = 2130837597;
			
			public const int icon_arrow_r2 = 2130837598;
			
			public const int icon_df = 2130837830;
			
			public const int icon_jb_1 = 2130837599;
			
			public const int icon_jb_h_1 = 2130837600;
			
			public const int icon_line2 = 2130837601;
			
			public const int icon_login_1 = 2130837602;
			
			public const int icon_login_h_1 = 2130837603;
			
			public const int icon_night_1 = 2130837604;
			
			public const int icon_no = 2130837605;
			
			public const int icon_pyq_1 = 2130837606;
			
			public const int icon_setting_1 = 2130837607;
			
			public const int icon_setting_h_1 = 2130837608;
			
			public const int icon_sina_1 = 2130837609;
			
			public const int icon_star_1 = 2130837610;
			
			public const int icon_star_n_1 = 2130837611;
			
			public const int icon_sun_1 = 2130837612;
			
			public const int icon_th = 2130837613;
			
			public const int icon_tx_1 = 2130837614;
			
			public const int icon_wb = 2130837615;
			
			public const int icon_wx_1 = 2130837616;
			
			public const int icon_xx_1 = 2130837617;
			
			public const int icon_xx_h_1 = 2130837618;
			
			public const int icon_yes = 2130837619;
			
			public const int icon_yh = 2130837620;
			
			public const int icon_zb = 2130837621;
			
			public const int icon_zf = 2130837622;
			
			public const int img_bg = 2130837623;
			
			public const int index_f_bg = 2130837624;
			
			public const int index_top_left = 2130837625;
			
			public const int index_top_line = 2130837626;
			
			public const int index_top_logo = 2130837627;
			
			public const int index_top_right = 2130837628;
			
			public const int index_txt_bg = 2130837629;
			
			public const int item_normal = 2130837831;
			
			public const int item_pressed = 2130837832;
			
			public const int leftmenu_camera = 2130837833;
			
			public const int leftmenu_camera_focus = 2130837834;
			
			public const int leftmenu_news = 2130837835;
			
			public const int leftmenu_paperlist = 2130837836;
			
			public const int leftmenu_shop = 2130837837;
			
			public const int leftmenu_shop_focus = 2130837838;
			
			public const int line_480 = 2130837630;
			
			public const int list_bg = 2130837631;
			
			public const int loadmore = 2130837632;
			
			public const int login1 = 2130837633;
			
			public const int login2 = 2130837634;
			
			public const int login3 = 2130837635;
			
			public const int login4 = 2130837636;
			
			public const int login_bg = 2130837637;
			
			public const int login_pwd = 2130837638;
			
			public const int login_pwd_h = 2130837639;
			
			public const int login_user = 2130837640;
			
			public const int login_user_h = 2130837641;
			
			public const int LoginPwdEditView = 2130837642;
			
			public const int LoginUserEditView = 2130837643;
			
			public const int logo_1 = 2130837644;
			
			public const int me2 = 2130837839;
			
			public const int me3 = 2130837840;
			
			public const int morning = 2130837841;
			
			public const int nav_bz = 2130837645;
			
			public const int nav_bz_h = 2130837646;
			
			public const int nav_dy = 2130837647;
			
			public const int nav_dy_h = 2130837648;
			
			public const int nav_logo = 2130837649;
			
			public const int nav_logo_h = 2130837650;
			
			public const int nav_pp = 2130837651;
			
			public const int nav_pp_h = 2130837652;
			
			public const int nav_zwb = 2130837653;
			
			public const int nav_zwb_h = 2130837654;
			
			public const int off = 2130837655;
			
			public const int on = 2130837656;
			
			public const int orderbox1 = 2130837842;
			
			public const int orderbox2 = 2130837843;
			
			public const int pages1 = 2130837844;
			
			public const int pages2 = 2130837845;
			
			public const int pages3 = 2130837846;
			
			public const int pages4 = 2130837847;
			
			public const int photo1 = 2130837657;
			
			public const int photo_actived = 2130837848;
			
			public const int photo_catch_button = 2130837658;
			
			public const int photo_rec_button = 2130837659;
			
			public const int QQ = 2130837660;
			
			public const int search_bg = 2130837661;
			
			public const int set_bg = 2130837662;
			
			public const int set_bg2 = 2130837663;
			
			public const int set_circle = 2130837664;
			
			public const int set_dy = 2130837665;
			
			public const int set_dy_h = 2130837666;
			
			public const int set_msg = 2130837667;
			
			public const int set_msg_h = 2130837668;
			
			public const int set_nothing = 2130837669;
			
			public const int set_txt_bg = 2130837670;
			
			public const int shape_button = 2130837849;
			
			public const int shoucang = 2130837850;
			
			public const int shoucangw = 2130837851;
			
			public const int sina = 2130837671;
			
			public const int sound_startw = 2130837852;
			
			public const int sound_stopw = 2130837853;
			
			public const int splash = 2130837672;
			
			public const int star = 2130837673;
			
			public const int textview_cancel = 2130837674;
			
			public const int textview_ok = 2130837675;
			
			public const int top_back = 2130837676;
			
			public const int top_list = 2130837677;
			
			public const int top_search = 2130837678;
			
			public const int top_set = 2130837679;
			
			public const int top_way = 2130837680;
			
			public const int tx = 2130837681;
			
			public const int tx_bg = 2130837682;
			
			public const int tx_bg2 = 2130837683;
			
			public const int txt_bg = 2130837684;
			
			public const int umeng_socialize_action_item_bg = 2130837685;
			
			public const int umeng_socialize_action_like = 2130837686;
			
			public const int umeng_socialize_action_personal_icon = 2130837687;
			
			public const int umeng_socialize_action_personal_normal = 2130837688;
			
			public const int umeng_socialize_action_personal_selected = 2130837689;
			
			public const int umeng_socialize_action_share_icon = 2130837690;
			
			public const int umeng_socialize_action_share_normal = 2130837691;
			
			public const int umeng_socialize_action_share_selected = 2130837692;
			
			public const int umeng_socialize_action_unlike = 2130837693;
			
			public const int umeng_socialize_actionbar_bg = 2130837694;
			
			public const int umeng_socialize_at_button = 2130837695;
			
			public const int umeng_socialize_at_label_bg = 2130837696;
			
			public const int umeng_socialize_at_normal = 2130837697;
			
			public const int umeng_socialize_at_search_bg = 2130837698;
			
			public const int umeng_socialize_at_selected = 2130837699;
			
			public const int umeng_socialize_bind_bg = 2130837700;
			
			public const int umeng_socialize_bind_bt = 2130837701;
			
			public const int umeng_socialize_bind_select_bg = 2130837702;
			
			public const int umeng_socialize_button_blue = 2130837703;
			
			public const int umeng_socialize_button_grey = 2130837704;
			
			public const int umeng_socialize_button_grey_blue = 2130837705;
			
			public const int umeng_socialize_button_red = 2130837706;
			
			public const int umeng_socialize_button_red_blue = 2130837707;
			
			public const int umeng_socialize_button_white = 2130837708;
			
			public const int umeng_socialize_button_white_blue = 2130837709;
			
			public const int umeng_socialize_checked = 2130837710;
			
			public const int umeng_socialize_comment_bg = 2130837711;
			
			public const int umeng_socialize_comment_icon = 2130837712;
			
			public const int umeng_socialize_comment_item_bg_shape = 2130837713;
			
			public const int umeng_socialize_comment_normal = 2130837714;
			
			public const int umeng_socialize_comment_selected = 2130837715;
			
			public const int umeng_socialize_commnet_header_bg = 2130837716;
			
			public const int umeng_socialize_default_avatar = 2130837717;
			
			public const int umeng_socialize_divider_line = 2130837718;
			
			public const int umeng_socialize_douban_off = 2130837719;
			
			public const int umeng_socialize_douban_on = 2130837720;
			
			public const int umeng_socialize_facebook = 2130837721;
			
			public const int umeng_socialize_fade_in = 2130837722;
			
			public const int umeng_socialize_fade_out = 2130837723;
			
			public const int umeng_socialize_fetch_image = 2130837724;
			
			public const int umeng_socialize_fetch_image_disabled = 2130837725;
			
			public const int umeng_socialize_fetch_location = 2130837726;
			
			public const int umeng_socialize_fetch_location_disabled = 2130837727;
			
			public const int umeng_socialize_gmail = 2130837728;
			
			public const int umeng_socialize_google = 2130837729;
			
			public const int umeng_socialize_input_bar = 2130837730;
			
			public const int umeng_socialize_light_bar_bg = 2130837731;
			
			public const int umeng_socialize_light_bar_bg_pad = 2130837732;
			
			public const int umeng_socialize_location_grey = 2130837733;
			
			public const int umeng_socialize_location_ic = 2130837734;
			
			public const int umeng_socialize_location_mark = 2130837735;
			
			public const int umeng_socialize_location_off = 2130837736;
			
			public const int umeng_socialize_location_on = 2130837737;
			
			public const int umeng_socialize_nav_bar_bg = 2130837738;
			
			public const int umeng_socialize_nav_bar_bg_pad = 2130837739;
			
			public const int umeng_socialize_oauth_check = 2130837740;
			
			public const int umeng_socialize_oauth_check_off = 2130837741;
			
			public const int umeng_socialize_oauth_check_on = 2130837742;
			
			public const int umeng_socialize_pulltorefresh_arrow = 2130837743;
			
			public const int umeng_socialize_pv = 2130837744;
			
			public const int umeng_socialize_qq_login = 2130837745;
			
			public const int umeng_socialize_qzone_off = 2130837746;
			
			public const int umeng_socialize_qzone_on = 2130837747;
			
			public const int umeng_socialize_renren_off = 2130837748;
			
			public const int umeng_socialize_renren_on = 2130837749;
			
			public const int umeng_socialize_search_icon = 2130837750;
			
			public const int umeng_socialize_shape_bt = 2130837751;
			
			public const int umeng_socialize_shape_cyan = 2130837752;
			
			public const int umeng_socialize_shape_hollow_grey = 2130837753;
			
			public const int umeng_socialize_shape_red = 2130837754;
			
			public const int umeng_socialize_shape_solid_black = 2130837755;
			
			public const int umeng_socialize_shape_solid_grey = 2130837756;
			
			public const int umeng_socialize_shape_yellow = 2130837757;
			
			public const int umeng_socialize_share_music = 2130837758;
			
			public const int umeng_socialize_share_pic = 2130837759;
			
			public const int umeng_socialize_share_to_button = 2130837760;
			
			public const int umeng_socialize_share_transparent_corner = 2130837761;
			
			public const int umeng_socialize_share_video = 2130837762;
			
			public const int umeng_socialize_sidebar_normal = 2130837763;
			
			public const int umeng_socialize_sidebar_selected = 2130837764;
			
			public const int umeng_socialize_sidebar_selector = 2130837765;
			
			public const int umeng_socialize_sina_off = 2130837766;
			
			public const int umeng_socialize_sina_on = 2130837767;
			
			public const int umeng_socialize_slate_bg = 2130837768;
			
			public const int umeng_socialize_slide_in_from_bottom = 2130837769;
			
			public const int umeng_socialize_slide_out_from_bottom = 2130837770;
			
			public const int umeng_socialize_sms = 2130837771;
			
			public const int umeng_socialize_title_back_bt = 2130837772;
			
			public const int umeng_socialize_title_back_bt_normal = 2130837773;
			
			public const int umeng_socialize_title_back_bt_selected = 2130837774;
			
			public const int umeng_socialize_title_right_bt = 2130837775;
			
			public const int umeng_socialize_title_right_bt_normal = 2130837776;
			
			public const int umeng_socialize_title_right_bt_selected = 2130837777;
			
			public const int umeng_socialize_title_tab_button_left = 2130837778;
			
			public const int umeng_socialize_title_tab_button_right = 2130837779;
			
			public const int umeng_socialize_title_tab_left_normal = 2130837780;
			
			public const int umeng_socialize_title_tab_left_pressed = 2130837781;
			
			public const int umeng_socialize_title_tab_right_normal = 2130837782;
			
			public const int umeng_socialize_title_tab_right_pressed = 2130837783;
			
			public const int umeng_socialize_twitter = 2130837784;
			
			public const int umeng_socialize_tx_off = 2130837785;
			
			public const int umeng_socialize_tx_on = 2130837786;
			
			public const int umeng_socialize_ucenter_hbg = 2130837787;
			
			public const int umeng_socialize_window_shadow_pad = 2130837788;
			
			public const int umeng_socialize_x_button = 2130837789;
			
			public const int userinstall_close = 2130837854;
			
			public const int userinstall_open = 2130837855;
			
			public const int userldy5_ = 2130837856;
			
			public const int userlxx4 = 2130837857;
			
			public const int weixin = 2130837790;
			
			public const int dranorio108 = 2130837791;
			
			public const int dranorio80 = 2130837792;
			
			public const int wxpyq = 2130837793;
			
			public const int wxzf_pay = 2130837794;
			
			public const int yejian2 = 2130837858;
			
			public const int yejian2w = 2130837859;
			
			public const int zwb_logo = 2130837795;
		}
		
		/// <summary>
		///  Id resources.</summary>
		public partial class Id {
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
			
			public const int BtnBack = 2130969035;
			
			public const int BtnJumpto_Image = 2130969036;
			
			public const int BtnSetting = 2130969037;
			
			public const int Btn_UserInfoUpdate = 2130969038;
			
			public const int Btn_UserPwdUpdate = 2130969039;
			
			public const int Car = 2130969040;
			
			public const int Cb_Check = 2130968638;
			
			public const int CompetitiveSports = 2130969041;
			
			public const int Content_Title = 2130968791;
			
			public const int DY_count = 2130968994;
			
			public const int DayNews = 2130969042;
			
			public const int Digital = 2130969043;
			
			public const int Entertainment = 2130969044;
			
			public const int Et_Phone = 2130968636;
			
			public const int Et_pwd = 2130968637;
			
			public const int FFll = 2130968579;
			
			public const int FL_informationCount = 2130968812;
			
			public const int Feedback = 2130969045;
			
			public const int Financial = 2130969046;
			
			public const int Fl_1 = 2130968677;
			
			public const int Fl_10 = 2130968707;
			
			public const int Fl_11 = 2130968712;
			
			public const int Fl_12 = 2130968715;
			
			public const int Fl_13 = 2130968720;
			
			public const int Fl_14 = 2130968723;
			
			public const int Fl_15 = 2130968728;
			
			public const int Fl_16 = 2130968731;
			
			public const int Fl_17 = 2130968734;
			
			public const int Fl_18 = 2130968737;
			
			public const int Fl_19 = 2130968740;
			
			public const int Fl_2 = 2130968680;
			
			public const int Fl_20 = 2130968743;
			
			public const int Fl_21 = 2130968746;
			
			public const int Fl_3 = 2130968683;
			
			public const int Fl_4 = 2130968686;
			
			public const int Fl_5 = 2130968689;
			
			public const int Fl_6 = 2130968692;
			
			public const int Fl_7 = 2130968695;
			
			public const int Fl_8 = 2130968701;
			
			public const int Fl_9 = 2130968704;
			
			public const int IB_1 = 2130968678;
			
			public const int IB_10 = 2130968708;
			
			public const int IB_11 = 2130968713;
			
			public const int IB_12 = 2130968716;
			
			public const int IB_13 = 2130968721;
			
			public const int IB_14 = 2130968724;
			
			public const int IB_15 = 2130968729;
			
			public const int IB_16 = 2130968732;
			
			public const int IB_17 = 2130968735;
			
			public const int IB_18 = 2130968738;
			
			public const int IB_19 = 2130968741;
			
			public const int IB_2 = 2130968681;
			
			public const int IB_20 = 2130968744;
			
			public const int IB_21 = 2130968747;
			
			public const int IB_3 = 2130968684;
			
			public const int IB_4 = 2130968687;
			
			public const int IB_5 = 2130968690;
			
			public const int IB_6 = 2130968693;
			
			public const int IB_7 = 2130968696;
			
			public const int IB_8 = 2130968702;
			
			public const int IB_9 = 2130968705;
			
			public const int IV_newspaper_datePicker = 2130969047;
			
			public const int Ic_news = 2130969048;
			
			public const int Ic_star1 = 2130969049;
			
			public const int Ic_star2 = 2130969050;
			
			public const int Ic_star3 = 2130969051;
			
			public const int Ic_star4 = 2130969052;
			
			public const int Ic_star5 = 2130969053;
			
			public const int Image = 2130969020;
			
			public const int Img_view_jpg = 2130969054;
			
			public const int InformationCount = 2130968814;
			
			public const int InformationTime = 2130968815;
			
			public const int IntellectualDaily = 2130969055;
			
			public const int Iv = 2130968978;
			
			public const int Iv_E = 2130968752;
			
			public const int Iv_Login = 2130968639;
			
			public const int Iv_M = 2130968754;
			
			public const int Iv_My_Add = 2130968648;
			
			public const int Iv_My_Left = 2130968660;
			
			public const int Iv_My_Right = 2130968649;
			
			public const int Iv_My_Search = 2130968647;
			
			public const int Iv_Sub = 2130968784;
			
			public const int Iv_SubRtn = 2130968633;
			
			public const int Iv_UserRtn = 2130968810;
			
			public const int Iv_btn = 2130968861;
			
			public const int Iv_head = 2130968977;
			
			public const int Iv_reg = 2130968646;
			
			public const int Iv_sub = 2130969056;
			
			public const int LL_1 = 2130969057;
			
			public const int LL_2 = 2130969058;
			
			public const int LL_3 = 2130969059;
			
			public const int LL_4_1 = 2130969060;
			
			public const int LL_4_2 = 2130969061;
			
			public const int LL_News = 2130969062;
			
			public const int LL_NewsPaper = 2130969063;
			
			public const int LL_Photo = 2130969064;
			
			public const int LL_all = 2130969065;
			
			public const int LL_cjjr = 2130968605;
			
			public const int LL_dssh = 2130968601;
			
			public const int LL_dyph = 2130968615;
			
			public const int LL_head = 2130969066;
			
			public const int LL_hybk = 2130968613;
			
			public const int LL_searh = 2130968793;
			
			public const int LL_shjk = 2130968603;
			
			public const int LL_sszz = 2130968599;
			
			public const int LL_tyyd = 2130968607;
			
			public const int LL_whsc = 2130968609;
			
			public const int LL_ylss = 2130968611;
			
			public const int Ll_Content = 2130968798;
			
			public const int Ll_DY = 2130968989;
			
			public const int Ll_Login = 2130968640;
			
			public const int Ll_SC = 2130968983;
			
			public const int Ll_Title = 2130968797;
			
			public const int Ll_Userinfo = 2130969002;
			
			public const int Ll_Userpwd = 2130969022;
			
			public const int Ll_XX = 2130968986;
			
			public const int Ll_dy = 2130969067;
			
			public const int Ll_dy_Iv = 2130968990;
			
			public const int Ll_dy_Txt = 2130968991;
			
			public const int Ll_inform = 2130968813;
			
			public const int Ll_sc = 2130969068;
			
			public const int Ll_sc_Txt = 2130968984;
			
			public const int Ll_xx = 2130969069;
			
			public const int Ll_xx_Iv = 2130968987;
			
			public const int Ll_xx_Txt = 2130968988;
			
			public const int Lv = 2130968827;
			
			public const int Lv_Message = 2130968992;
			
			public const int Lv_user = 2130969070;
			
			public const int MEPaper_Title = 2130968622;
			
			public const int METext = 2130968753;
			
			public const int MyContent_Title = 2130968659;
			
			public const int MyListView = 2130968749;
			
			public const int MyTitle = 2130968617;
			
			public const int My_Title = 2130968618;
			
			public const int NewsPaperTopPage = 2130969071;
			
			public const int PPPaper_Title = 2130968628;
			
			public const int Page_Title = 2130968619;
			
			public const int PapelTopPage = 2130969072;
			
			public const int PaperListView = 2130968792;
			
			public const int Phone = 2130968643;
			
			public const int RL_UserMessage = 2130968662;
			
			public const int Rl_Login = 2130968635;
			
			public const int Rl_Reg = 2130968642;
			
			public const int Rl_Regist = 2130969073;
			
			public const int SC_addtime = 2130969030;
			
			public const int SC_articletitle = 2130969027;
			
			public const int SC_count = 2130968985;
			
			public const int SC_newspapername = 2130969029;
			
			public const int SC_papername = 2130969028;
			
			public const int SettingTitle = 2130969074;
			
			public const int SubListTitle = 2130969075;
			
			public const int SubList_Title = 2130968835;
			
			public const int SubPaper_Title = 2130968625;
			
			public const int Sub_Title = 2130968762;
			
			public const int TL_searh = 2130968824;
			
			public const int Text = 2130968796;
			
			public const int Text1 = 2130968799;
			
			public const int Text2 = 2130969021;
			
			public const int Tl1 = 2130969009;
			
			public const int Tl2 = 2130969015;
			
			public const int TopSale = 2130969076;
			
			public const int Tv_BK = 2130968840;
			
			public const int Tv_BK_Click = 2130968841;
			
			public const int Tv_BM = 2130968838;
			
			public const int Tv_BM_Click = 2130968839;
			
			public const int Tv_KT = 2130968993;
			
			public const int Tv_KTb = 2130969077;
			
			public const int Tv_Tit = 2130968634;
			
			public const int Tv_User = 2130968980;
			
			public const int Tv_XW = 2130968836;
			
			public const int Tv_XW_Click = 2130968837;
			
			public const int Tv_cjjr = 2130968606;
			
			public const int Tv_dssh = 2130968602;
			
			public const int Tv_dyph = 2130968616;
			
			public const int Tv_hybk = 2130968614;
			
			public const int Tv_lastissue = 2130969078;
			
			public const int Tv_name = 2130969079;
			
			public const int Tv_shjk = 2130968604;
			
			public const int Tv_sszz = 2130968600;
			
			public const int Tv_time = 2130968843;
			
			public const int Tv_tyyd = 2130968608;
			
			public const int Tv_username = 2130968979;
			
			public const int Tv_whsc = 2130968610;
			
			public const int Tv_ylss = 2130968612;
			
			public const int Tx_message = 2130969013;
			
			public const int Update_Address = 2130969006;
			
			public const int Update_companyname = 2130969005;
			
			public const int Update_confirmpwd = 2130969025;
			
			public const int Update_newpwd = 2130969024;
			
			public const int Update_oldpwd = 2130969023;
			
			public const int Update_realname = 2130969004;
			
			public const int Update_username = 2130969003;
			
			public const int Update_zipcode = 2130969007;
			
			public const int User_Name = 2130969080;
			
			public const int addtime = 2130969081;
			
			public const int all = 2130969082;
			
			public const int article_Left = 2130968580;
			
			public const int article_ShareTo = 2130968583;
			
			public const int article_ShareTo_sina = 2130968586;
			
			public const int article_ShareTo_tx = 2130968587;
			
			public const int article_ShareTo_weixin = 2130968584;
			
			public const int article_ShareTo_wxpyq = 2130968585;
			
			public const int article_favro = 2130968594;
			
			public const int article_font_four = 2130968591;
			
			public const int article_font_one = 2130968598;
			
			public const int article_font_three = 2130968590;
			
			public const int article_font_two = 2130968589;
			
			public const int article_fontset = 2130968588;
			
			public const int article_install = 2130968592;
			
			public const int article_replay = 2130969083;
			
			public const int article_share = 2130968596;
			
			public const int article_shareSina = 2130969084;
			
			public const int article_sharefriend = 2130969085;
			
			public const int article_shareweixin = 2130969086;
			
			public const int article_skinchange = 2130969087;
			
			public const int article_sound = 2130968595;
			
			public const int article_type = 2130968597;
			
			public const int articlefontset = 2130969088;
			
			public const int articlem_shareTweibo = 2130969089;
			
			public const int articletitle = 2130969090;
			
			public const int ask_no = 2130969091;
			
			public const int ask_yes = 2130969092;
			
			public const int back = 2130969093;
			
			public const int back_icon = 2130969094;
			
			public const int back_image = 2130969095;
			
			public const int bt_load = 2130968631;
			
			public const int bt_subscribe = 2130968761;
			
			public const int btnBack = 2130969096;
			
			public const int btnSearch = 2130969097;
			
			public const int btn_FeedB = 2130969001;
			
			public const int btn_Reg = 2130968641;
			
			public const int btn_Ret_userInfo = 2130969019;
			
			public const int btn_Update = 2130969008;
			
			public const int btn_no = 2130968658;
			
			public const int btn_ok = 2130968657;
			
			public const int btn_pay = 2130969098;
			
			public const int btn_payfalse = 2130968806;
			
			public const int btn_payok = 2130968805;
			
			public const int btn_pwd = 2130968982;
			
			public const int btn_searchP = 2130968826;
			
			public const int btn_search_datetime = 2130968771;
			
			public const int btn_update = 2130968981;
			
			public const int btn_updatepwd = 2130969026;
			
			public const int btnident = 2130969099;
			
			public const int btnsearch = 2130969100;
			
			public const int button1 = 2130969101;
			
			public const int catch_photo = 2130968808;
			
			public const int cleanupcatch = 2130969102;
			
			public const int confirmpwd = 2130968645;
			
			public const int content = 2130969103;
			
			public const int datetime_submit = 2130969104;
			
			public const int datetimelayout = 2130969105;
			
			public const int delete_markView = 2130968789;
			
			public const int device_remove = 2130969106;
			
			public const int dingyue_again = 2130969107;
			
			public const int dingyue_linear_1 = 2130968845;
			
			public const int dingyue_linear_2 = 2130968848;
			
			public const int dingyue_linear_3 = 2130968851;
			
			public const int dingyue_linear_4 = 2130968854;
			
			public const int dingyue_linear_5 = 2130968855;
			
			public const int dingyue_textview_1 = 2130968846;
			
			public const int dingyue_textview_2 = 2130968849;
			
			public const int dingyue_textview_3 = 2130968852;
			
			public const int dingyue_textview_4 = 2130968856;
			
			public const int dingyue_textview_newspaper = 2130968858;
			
			public const int dingyue_textview_price = 2130968860;
			
			public const int dingyue_textview_time = 2130968859;
			
			public const int dranorio_paper = 2130969108;
			
			public const int et_content = 2130969109;
			
			public const int family_name = 2130969110;
			
			public const int fb_anniu = 2130969111;
			
			public const int fb_content = 2130968998;
			
			public const int fd_lxfs = 2130969000;
			
			public const int foot_text = 2130969112;
			
			public const int frame_01 = 2130968773;
			
			public const int frame_02 = 2130968775;
			
			public const int frame_03 = 2130968777;
			
			public const int frame_04 = 2130968779;
			
			public const int frame_05 = 2130968781;
			
			public const int fullscreen = 2130968577;
			
			public const int givescore = 2130969113;
			
			public const int gridimg = 2130968833;
			
			public const int gridtext = 2130968834;
			
			public const int gv_paperfile = 2130968785;
			
			public const int header = 2130968915;
			
			public const int horiPager = 2130968767;
			
			public const int horizon = 2130968582;
			
			public const int horizontalPager1 = 2130969114;
			
			public const int ibuttonss = 2130969115;
			
			public const int image_ph_01 = 2130968774;
			
			public const int image_ph_02 = 2130968776;
			
			public const int image_ph_03 = 2130968778;
			
			public const int image_ph_04 = 2130968780;
			
			public const int image_ph_05 = 2130968782;
			
			public const int img = 2130969116;
			
			public const int img_Sublogo = 2130968772;
			
			public const int img_newspaperlogo = 2130968757;
			
			public const int img_paperfile = 2130968788;
			
			public const int img_user_one = 2130968996;
			
			public const int indexListView = 2130968661;
			
			public const int index_imagebutton = 2130968620;
			
			public const int index_imagetext = 2130968621;
			
			public const int index_layout_one = 2130968676;
			
			public const int index_layout_three = 2130968727;
			
			public const int index_layout_two = 2130968699;
			
			public const int index_layout_two_one = 2130968700;
			
			public const int index_layout_two_three = 2130968719;
			
			public const int index_layout_two_two = 2130968711;
			
			public const int index_slideView_one = 2130968675;
			
			public const int index_slideView_three = 2130968726;
			
			public const int index_slideView_two = 2130968698;
			
			public const int index_slideView_two_one = 2130968710;
			
			public const int index_slideView_two_two = 2130968718;
			
			public const int information_Title = 2130968811;
			
			public const int item_catalog = 2130969117;
			
			public const int item_title = 2130969118;
			
			public const int ivListIcon = 2130969119;
			
			public const int iv_News = 2130969120;
			
			public const int iv_NewsPaper = 2130969121;
			
			public const int iv_Photo = 2130969122;
			
			public const int iv_RenrenTide = 2130969123;
			
			public const int iv_add_bj = 2130968763;
			
			public const int iv_article_install = 2130968593;
			
			public const int iv_main_left_login = 2130968670;
			
			public const int iv_menu_list = 2130969124;
			
			public const int iv_page_date = 2130968765;
			
			public const int iv_page_tm = 2130968764;
			
			public const int iv_search = 2130969125;
			
			public const int iv_wx_pay = 2130968803;
			
			public const int layout = 2130968751;
			
			public const int leftmenu_Shopping = 2130969126;
			
			public const int leftmenu_button = 2130969127;
			
			public const int leftmenu_camera = 2130969128;
			
			public const int leftmenu_camera_txt = 2130969129;
			
			public const int leftmenu_news = 2130969130;
			
			public const int leftmenu_news_img = 2130969131;
			
			public const int leftmenu_news_text = 2130969132;
			
			public const int leftmenu_paperlist = 2130969133;
			
			public const int leftmenu_paperlist_img = 2130969134;
			
			public const int leftmenu_paperlist_paperlist = 2130969135;
			
			public const int leftmenu_photo_img = 2130969136;
			
			public const int leftmenu_shoping_img = 2130969137;
			
			public const int leftmenu_shoping_text = 2130969138;
			
			public const int leftpicture = 2130969139;
			
			public const int linearText = 2130968758;
			
			public const int linearlayout = 2130969140;
			
			public const int list = 2130968755;
			
			public const int listView = 2130968884;
			
			public const int ll_addpaper = 2130968783;
			
			public const int ll_grid_item = 2130968786;
			
			public const int ll_pay = 2130968804;
			
			public const int llayout = 2130969141;
			
			public const int loadMoreButton = 2130969142;
			
			public const int loadMoreProgressBar = 2130969143;
			
			public const int loading_btn = 2130969144;
			
			public const int loading_progbar = 2130969145;
			
			public const int lv_SC = 2130968822;
			
			public const int lv_message = 2130968823;
			
			public const int lv_paper = 2130969146;
			
			public const int lxfs = 2130968999;
			
			public const int margin = 2130968576;
			
			public const int myScroller = 2130969147;
			
			public const int myViewGroup = 2130968766;
			
			public const int my_icon = 2130969148;
			
			public const int name = 2130969149;
			
			public const int newsBackImg = 2130969150;
			
			public const int newsSubTitle = 2130969151;
			
			public const int newsTitle = 2130969152;
			
			public const int newsWebView = 2130969033;
			
			public const int news_imagebutton = 2130968623;
			
			public const int news_imagetext = 2130968624;
			
			public const int news_list = 2130969153;
			
			public const int newspaperName = 2130969154;
			
			public const int newspaper_datetime = 2130968770;
			
			public const int newspaper_datetime_picker = 2130969155;
			
			public const int newspaperdatetime = 2130968769;
			
			public const int newspaperlist = 2130968768;
			
			public const int pagename = 2130969156;
			
			public const int papelist = 2130968842;
			
			public const int papername = 2130969157;
			
			public const int pgb_load = 2130968632;
			
			public const int phone = 2130969158;
			
			public const int phonenumber = 2130969159;
			
			public const int photo_imagebutton = 2130968629;
			
			public const int photo_imagetext = 2130968630;
			
			public const int progressBar1 = 2130969160;
			
			public const int progress_bar_parent = 2130968930;
			
			public const int pull_to_refresh_header = 2130968816;
			
			public const int pull_to_refresh_image = 2130968818;
			
			public const int pull_to_refresh_progress = 2130968817;
			
			public const int pull_to_refresh_text = 2130968819;
			
			public const int pull_to_refresh_updated_at = 2130968820;
			
			public const int pwd = 2130968644;
			
			public const int radio_1 = 2130969161;
			
			public const int radio_2 = 2130969162;
			
			public const int radio_3 = 2130969163;
			
			public const int radio_4 = 2130969164;
			
			public const int radio_by_1 = 2130968853;
			
			public const int radio_by_2 = 2130968857;
			
			public const int radio_db_1 = 2130968847;
			
			public const int radio_db_2 = 2130968850;
			
			public const int registir_ok_password_editText = 2130969165;
			
			public const int registir_password_editText = 2130969166;
			
			public const int registir_phone_editText = 2130969167;
			
			public const int registir_user_name_editText = 2130969168;
			
			public const int return_index = 2130969169;
			
			public const int row_gnjs = 2130969016;
			
			public const int row_gywm = 2130969018;
			
			public const int row_pf = 2130969014;
			
			public const int row_qlhc = 2130969010;
			
			public const int row_xxtx = 2130969012;
			
			public const int row_yjfk = 2130969017;
			
			public const int searchET = 2130968794;
			
			public const int searchLinearLayout = 2130969170;
			
			public const int searchP = 2130968825;
			
			public const int search_icon = 2130969171;
			
			public const int search_photo = 2130968809;
			
			public const int search_text = 2130968883;
			
			public const int section = 2130968879;
			
			public const int selected_view = 2130968578;
			
			public const int separator = 2130968828;
			
			public const int slideBar = 2130968885;
			
			public const int slidingmenulayout = 2130968830;
			
			public const int slidingmenumain = 2130968829;
			
			public const int slidingmenurowicon = 2130968831;
			
			public const int slidingmenurowtitle = 2130968832;
			
			public const int starred_item_layout = 2130968787;
			
			public const int subscribe_imagebutton = 2130968626;
			
			public const int subscribe_imagetext = 2130968627;
			
			public const int subscribe_phone = 2130968844;
			
			public const int table = 2130968790;
			
			public const int tablelayout = 2130969172;
			
			public const int tablerow_fanke = 2130969173;
			
			public const int tablerow_help = 2130969174;
			
			public const int tablerow_setmessage = 2130969175;
			
			public const int textPaperIntruduce = 2130968760;
			
			public const int textPaperName = 2130968759;
			
			public const int text_1 = 2130968679;
			
			public const int text_10 = 2130968709;
			
			public const int text_11 = 2130968714;
			
			public const int text_12 = 2130968717;
			
			public const int text_13 = 2130968722;
			
			public const int text_14 = 2130968725;
			
			public const int text_15 = 2130968730;
			
			public const int text_16 = 2130968733;
			
			public const int text_17 = 2130968736;
			
			public const int text_18 = 2130968739;
			
			public const int text_19 = 2130968742;
			
			public const int text_2 = 2130968682;
			
			public const int text_20 = 2130968745;
			
			public const int text_21 = 2130968748;
			
			public const int text_3 = 2130968685;
			
			public const int text_4 = 2130968688;
			
			public const int text_5 = 2130968691;
			
			public const int text_6 = 2130968694;
			
			public const int text_7 = 2130968697;
			
			public const int text_8 = 2130968703;
			
			public const int text_9 = 2130968706;
			
			public const int text_KT = 2130968995;
			
			public const int title = 2130968882;
			
			public const int title_center = 2130969176;
			
			public const int title_left = 2130969177;
			
			public const int to_parent_list = 2130969178;
			
			public const int tr_main_left_config = 2130969179;
			
			public const int tr_main_left_jb = 2130968672;
			
			public const int tr_main_left_login = 2130968669;
			
			public const int tr_main_left_message = 2130969180;
			
			public const int tr_main_left_setting = 2130968674;
			
			public const int tr_main_left_xx = 2130968673;
			
			public const int tr_mian_left_collect = 2130969181;
			
			public const int true_show = 2130969182;
			
			public const int tv = 2130968750;
			
			public const int tvCar = 2130969183;
			
			public const int tvCompetitiveSports = 2130969184;
			
			public const int tvDigital = 2130969185;
			
			public const int tvEntertainment = 2130969186;
			
			public const int tvFinancial = 2130969187;
			
			public const int tvIntellectualDaily = 2130969188;
			
			public const int tvNation = 2130969189;
			
			public const int tvTopSaleCout = 2130969190;
			
			public const int tv_News = 2130969191;
			
			public const int tv_NewsPaper = 2130969192;
			
			public const int tv_Photo = 2130969193;
			
			public const int tv_RenrenTide = 2130969194;
			
			public const int tv_bj = 2130968652;
			
			public const int tv_border_bj = 2130968653;
			
			public const int tv_border_bz = 2130968651;
			
			public const int tv_border_paper = 2130968655;
			
			public const int tv_bz = 2130968650;
			
			public const int tv_cache_size = 2130969195;
			
			public const int tv_content = 2130968656;
			
			public const int tv_item_index = 2130968795;
			
			public const int tv_main_left_login = 2130968671;
			
			public const int tv_message = 2130969196;
			
			public const int tv_orderid = 2130968800;
			
			public const int tv_page_title = 2130968581;
			
			public const int tv_paper = 2130968654;
			
			public const int tv_pname = 2130968802;
			
			public const int tv_price = 2130968801;
			
			public const int tv_show = 2130969197;
			
			public const int tv_size = 2130969011;
			
			public const int tv_title = 2130968821;
			
			public const int tv_ver_bj = 2130969198;
			
			public const int tv_ver_bz = 2130969199;
			
			public const int tv_ver_paper = 2130969200;
			
			public const int tvlist = 2130969201;
			
			public const int tvtitle = 2130969202;
			
			public const int umeng_socialize_action_comment_im = 2130968864;
			
			public const int umeng_socialize_action_comment_tv = 2130968865;
			
			public const int umeng_socialize_action_like_tv = 2130968869;
			
			public const int umeng_socialize_action_pv_im = 2130968877;
			
			public const int umeng_socialize_action_pv_tv = 2130968878;
			
			public const int umeng_socialize_action_share_im = 2130968872;
			
			public const int umeng_socialize_action_share_tv = 2130968873;
			
			public const int umeng_socialize_action_user_center_im = 2130968875;
			
			public const int umeng_socialize_action_user_center_tv = 2130968876;
			
			public const int umeng_socialize_alert_body = 2130968888;
			
			public const int umeng_socialize_alert_button = 2130968890;
			
			public const int umeng_socialize_alert_footer = 2130968889;
			
			public const int umeng_socialize_avatar_imv = 2130968880;
			
			public const int umeng_socialize_bind_cancel = 2130968897;
			
			public const int umeng_socialize_bind_douban = 2130968895;
			
			public const int umeng_socialize_bind_no_tip = 2130968896;
			
			public const int umeng_socialize_bind_qzone = 2130968891;
			
			public const int umeng_socialize_bind_renren = 2130968894;
			
			public const int umeng_socialize_bind_sina = 2130968893;
			
			public const int umeng_socialize_bind_tel = 2130968892;
			
			public const int umeng_socialize_comment_avatar = 2130968903;
			
			public const int umeng_socialize_comment_bt = 2130968863;
			
			public const int umeng_socialize_comment_item = 2130968901;
			
			public const int umeng_socialize_comment_item_content = 2130968905;
			
			public const int umeng_socialize_comment_item_has_location = 2130968906;
			
			public const int umeng_socialize_comment_item_name = 2130968904;
			
			public const int umeng_socialize_comment_item_profile_gp = 2130968902;
			
			public const int umeng_socialize_comment_item_time = 2130968907;
			
			public const int umeng_socialize_comment_list = 2130968913;
			
			public const int umeng_socialize_comment_list_progress = 2130968914;
			
			public const int umeng_socialize_comment_more_root = 2130968908;
			
			public const int umeng_socialize_comment_write = 2130968912;
			
			public const int umeng_socialize_content = 2130968909;
			
			public const int umeng_socialize_divider = 2130968976;
			
			public const int umeng_socialize_first_area = 2130968919;
			
			public const int umeng_socialize_first_area_title = 2130968918;
			
			public const int umeng_socialize_follow = 2130968927;
			
			public const int umeng_socialize_follow_check = 2130968928;
			
			public const int umeng_socialize_full_alert_dialog_divider = 2130968925;
			
			public const int umeng_socialize_full_alert_dialog_item_icon = 2130968922;
			
			public const int umeng_socialize_full_alert_dialog_item_status = 2130968924;
			
			public const int umeng_socialize_full_alert_dialog_item_text = 2130968923;
			
			public const int umeng_socialize_funcation_area = 2130968862;
			
			public const int umeng_socialize_ic = 2130968963;
			
			public const int umeng_socialize_icon = 2130968973;
			
			public const int umeng_socialize_info = 2130968900;
			
			public const int umeng_socialize_like_bt = 2130968866;
			
			public const int umeng_socialize_like_bt_progress = 2130968870;
			
			public const int umeng_socialize_like_bt_show = 2130968867;
			
			public const int umeng_socialize_like_icon = 2130968868;
			
			public const int umeng_socialize_load_error = 2130968972;
			
			public const int umeng_socialize_location_ic = 2130968936;
			
			public const int umeng_socialize_location_progressbar = 2130968937;
			
			public const int umeng_socialize_loginAddr = 2130968968;
			
			public const int umeng_socialize_loginButton = 2130968967;
			
			public const int umeng_socialize_loginNm = 2130968965;
			
			public const int umeng_socialize_login_switch = 2130968966;
			
			public const int umeng_socialize_map = 2130968898;
			
			public const int umeng_socialize_map_invisable = 2130968899;
			
			public const int umeng_socialize_msg = 2130968974;
			
			public const int umeng_socialize_pb = 2130968911;
			
			public const int umeng_socialize_post_comment_bottom_area = 2130968932;
			
			public const int umeng_socialize_post_comment_edittext = 2130968939;
			
			public const int umeng_socialize_post_comment_fetch_img = 2130968933;
			
			public const int umeng_socialize_post_comment_location = 2130968934;
			
			public const int umeng_socialize_post_comment_previewImg = 2130968935;
			
			public const int umeng_socialize_post_comment_titlebar = 2130968931;
			
			public const int umeng_socialize_post_cws_ic = 2130968940;
			
			public const int umeng_socialize_post_cws_selected = 2130968941;
			
			public const int umeng_socialize_post_fetch_image = 2130968945;
			
			public const int umeng_socialize_post_ws_area = 2130968938;
			
			public const int umeng_socialize_progress = 2130968886;
			
			public const int umeng_socialize_second_area = 2130968921;
			
			public const int umeng_socialize_second_area_title = 2130968920;
			
			public const int umeng_socialize_share_area = 2130968969;
			
			public const int umeng_socialize_share_at = 2130968947;
			
			public const int umeng_socialize_share_bottom_area = 2130968944;
			
			public const int umeng_socialize_share_bt = 2130968871;
			
			public const int umeng_socialize_share_config_area = 2130968971;
			
			public const int umeng_socialize_share_edittext = 2130968952;
			
			public const int umeng_socialize_share_location = 2130968946;
			
			public const int umeng_socialize_share_previewImg = 2130968949;
			
			public const int umeng_socialize_share_previewImg_progressbar = 2130968951;
			
			public const int umeng_socialize_share_previewImg_remove = 2130968950;
			
			public const int umeng_socialize_share_root = 2130968942;
			
			public const int umeng_socialize_share_titlebar = 2130968943;
			
			public const int umeng_socialize_share_tv = 2130968970;
			
			public const int umeng_socialize_share_word_num = 2130968948;
			
			public const int umeng_socialize_spinner_img = 2130968953;
			
			public const int umeng_socialize_spinner_txt = 2130968954;
			
			public const int umeng_socialize_text = 2130968910;
			
			public const int umeng_socialize_text_view = 2130968881;
			
			public const int umeng_socialize_tipinfo = 2130968887;
			
			public const int umeng_socialize_title = 2130968916;
			
			public const int umeng_socialize_title_bar_leftBt = 2130968955;
			
			public const int umeng_socialize_title_bar_middleTv = 2130968956;
			
			public const int umeng_socialize_title_bar_middle_tab = 2130968957;
			
			public const int umeng_socialize_title_bar_rightBt = 2130968960;
			
			public const int umeng_socialize_title_bar_rightBt_progress = 2130968961;
			
			public const int umeng_socialize_title_middle_left = 2130968958;
			
			public const int umeng_socialize_title_middle_right = 2130968959;
			
			public const int umeng_socialize_title_tv = 2130968964;
			
			public const int umeng_socialize_titlebar = 2130968926;
			
			public const int umeng_socialize_toggle = 2130968975;
			
			public const int umeng_socialize_ucenter_info = 2130968962;
			
			public const int umeng_socialize_user_center_bt = 2130968874;
			
			public const int umeng_xp_ScrollView = 2130968917;
			
			public const int user_1 = 2130968663;
			
			public const int user_2 = 2130968664;
			
			public const int user_3 = 2130968665;
			
			public const int user_4 = 2130968666;
			
			public const int user_5 = 2130968667;
			
			public const int user_6 = 2130968668;
			
			public const int user_img = 2130969203;
			
			public const int viewC = 2130969204;
			
			public const int viewC2 = 2130969205;
			
			public const int viewImage = 2130968807;
			
			public const int viewNews_Title = 2130969031;
			
			public const int viewNews_subTitle = 2130969032;
			
			public const int webView = 2130968929;
			
			public const int webViewNews_Title = 2130969034;
			
			public const int widget28 = 2130968756;
			
			public const int wx_login = 2130969207;
			
			public const int xieyi = 2130969206;
			
			public const int yjfk = 2130968997;
		}
		
		/// <summary>
		///  Layout resources.</summary>
		public partial class Layout {
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
			
			public const int AllPaperListPage = 2130903119;
			
			public const int ArticleDetail = 2130903040;
			
			public const int ArticlePop = 2130903041;
			
			public const int CategroyList = 2130903120;
			
			public const int GridView = 2130903042;
			
			public const int header = 2130903121;
			
			public const int index_android = 2130903122;
			
			public const int LeftMenu = 2130903043;
			
			public const int leftmenu = 2130903123;
			
			public const int list = 2130903044;
			
			public const int listitemSub = 2130903124;
			
			public const int loading = 2130903045;
			
			public const int loading_layout = 2130903125;
			
			public const int loadingauto = 2130903046;
			
			public const int LoadingBar = 2130903126;
			
			public const int login = 2130903127;
			
			public const int LoginRegActivity = 2130903047;
			
			public const int lv_loading_foot = 2130903128;
			
			public const int MainActivity = 2130903048;
			
			public const int MainAlertDialogDeleteBJ = 2130903049;
			
			public const int MainBaoZhai = 2130903050;
			
			public const int MainIndex = 2130903051;
			
			public const int MainLeftItem = 2130903052;
			
			public const int MainListViewItem = 2130903053;
			
			public const int MainPaperList = 2130903054;
			
			public const int MEPaperListItem = 2130903055;
			
			public const int MygridView_item = 2130903129;
			
			public const int MyListItemMarks = 2130903130;
			
			public const int MyListItemMessage = 2130903131;
			
			public const int MyListItemSubPaper = 2130903132;
			
			public const int news = 2130903133;
			
			public const int NewsActivity = 2130903056;
			
			public const int NewspaperListItem = 2130903057;
			
			public const int page = 2130903134;
			
			public const int PageActivity = 2130903058;
			
			public const int PageList1Item = 2130903059;
			
			public const int PageListItem = 2130903135;
			
			public const int PageNewsListItem = 2130903136;
			
			public const int paper_listview = 2130903137;
			
			public const int PaperFile = 2130903060;
			
			public const int PaperFileItem = 2130903061;
			
			public const int PaperFileLayout = 2130903138;
			
			public const int PaperList = 2130903139;
			
			public const int PaperList_index = 2130903140;
			
			public const int PaperListActivity = 2130903062;
			
			public const int PaperListIndexItem = 2130903063;
			
			public const int PaperListItem = 2130903064;
			
			public const int PaperNewsListItem = 2130903065;
			
			public const int Pay = 2130903066;
			
			public const int PayLayout = 2130903141;
			
			public const int PhotoActivity = 2130903067;
			
			public const int photolayout = 2130903142;
			
			public const int popup_window = 2130903143;
			
			public const int ProgramInformation = 2130903068;
			
			public const int progressbarlayout = 2130903144;
			
			public const int pull_to_refresh_header = 2130903069;
			
			public const int SCorMessage = 2130903070;
			
			public const int SearchActivity = 2130903071;
			
			public const int SearchEditView = 2130903072;
			
			public const int Separator = 2130903073;
			
			public const int shadow = 2130903074;
			
			public const int SlideMenu = 2130903145;
			
			public const int slidingmenumain = 2130903075;
			
			public const int slidingmenumainlist = 2130903076;
			
			public const int slidingmenurow = 2130903077;
			
			public const int SubGridViewItem = 2130903078;
			
			public const int SubListActivity = 2130903079;
			
			public const int SubListItem = 2130903080;
			
			public const int SubListItems = 2130903081;
			
			public const int SubNewPaper = 2130903146;
			
			public const int SubscribeActivity = 2130903082;
			
			public const int subscribelayout = 2130903147;
			
			public const int TListItemSub = 2130903148;
			
			public const int umeng_socialize_actionbar = 2130903083;
			
			public const int umeng_socialize_at_item = 2130903084;
			
			public const int umeng_socialize_at_overlay = 2130903085;
			
			public const int umeng_socialize_at_view = 2130903086;
			
			public const int umeng_socialize_base_alert_dialog = 2130903087;
			
			public const int umeng_socialize_base_alert_dialog_button = 2130903088;
			
			public const int umeng_socialize_bind_select_dialog = 2130903089;
			
			public const int umeng_socialize_comment_detail = 2130903090;
			
			public const int umeng_socialize_comment_detail_nomap = 2130903091;
			
			public const int umeng_socialize_comment_item = 2130903092;
			
			public const int umeng_socialize_comment_more = 2130903093;
			
			public const int umeng_socialize_comment_view = 2130903094;
			
			public const int umeng_socialize_composer_header = 2130903095;
			
			public const int umeng_socialize_failed_load_page = 2130903096;
			
			public const int umeng_socialize_full_alert_dialog = 2130903097;
			
			public const int umeng_socialize_full_alert_dialog_item = 2130903098;
			
			public const int umeng_socialize_full_curtain = 2130903099;
			
			public const int umeng_socialize_oauth_dialog = 2130903100;
			
			public const int umeng_socialize_post_comment = 2130903101;
			
			public const int umeng_socialize_post_comment_platform = 2130903102;
			
			public const int umeng_socialize_post_share = 2130903103;
			
			public const int umeng_socialize_pull_to_refresh_header = 2130903104;
			
			public const int umeng_socialize_simple_spinner_item = 2130903105;
			
			public const int umeng_socialize_titile_bar = 2130903106;
			
			public const int umeng_socialize_ucenter = 2130903107;
			
			public const int umeng_socialize_ucenter_platform_item = 2130903108;
			
			public const int user = 2130903149;
			
			public const int user_feedback = 2130903150;
			
			public const int UserActivity = 2130903109;
			
			public const int UserDYListItem = 2130903110;
			
			public const int UserFeedback = 2130903111;
			
			public const int UserInfoUpdater = 2130903151;
			
			public const int UserInfoUpdaterActivity = 2130903112;
			
			public const int UserInstall = 2130903152;
			
			public const int UserInstallActivity = 2130903113;
			
			public const int UserMessageListItem = 2130903114;
			
			public const int UserPwdUpdater = 2130903153;
			
			public const int UserPwdUpdaterActivity = 2130903115;
			
			public const int UserSCListItem = 2130903116;
			
			public const int ViewNewsActivity = 2130903117;
			
			public const int ViewNewsLayout = 2130903154;
			
			public const int WebViewActivity = 2130903118;
			
			public const int WebViewLayout = 2130903155;
			
			public const int wodu_artshow = 2130903156;
		}
		
		/// <summary>
		///  String resources.</summary>
		public partial class String {
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
			
			public const int app_name = 2131165184;
			
			public const int pull_to_refresh_pull_label = 2131165185;
			
			public const int pull_to_refresh_refreshing_label = 2131165187;
			
			public const int pull_to_refresh_release_label = 2131165186;
			
			public const int pull_to_refresh_tap_label = 2131165188;
			
			public const int umeng_socialize_back = 2131165191;
			
			public const int umeng_socialize_comment = 2131165190;
			
			public const int umeng_socialize_friends = 2131165193;
			
			public const int umeng_socialize_msg_hor = 2131165199;
			
			public const int umeng_socialize_msg_min = 2131165198;
			
			public const int umeng_socialize_msg_sec = 2131165197;
			
			public const int umeng_socialize_near_At = 2131165192;
			
			public const int umeng_socialize_network_break_alert = 2131165189;
			
			public const int umeng_socialize_send = 2131165194;
			
			public const int umeng_socialize_tip_blacklist = 2131165195;
			
			public const int umeng_socialize_tip_loginfailed = 2131165196;
			
			public const int umeng_socialize_ucenter_login_title_guide = 2131165200;
			
			public const int umeng_socialize_ucenter_login_title_platform = 2131165201;
		}
		
		/// <summary>
		///  Style resources.</summary>
		public partial class Style {
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
			
			public const int Theme_Splash = 2131230720;
			
			public const int Theme_UMDefault = 2131230729;
			
			public const int Theme_UMDialog = 2131230728;
			
			public const int umeng_socialize_action_bar_item_im = 2131230722;
			
			public const int umeng_socialize_action_bar_item_tv = 2131230723;
			
			public const int umeng_socialize_action_bar_itemlayout = 2131230721;
			
			public const int umeng_socialize_dialog_anim_fade = 2131230727;
			
			public const int umeng_socialize_dialog_animations = 2131230726;
			
			public const int umeng_socialize_popup_dialog = 2131230725;
			
			public const int umeng_socialize_popup_dialog_anim = 2131230724;
		}
		
		/// <summary>
		///  Attributes wrapper.</summary>
		public partial class Styleable {
			
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
			
			public static int[] SlidingMenu = new int[] {
				2130771968,
				2130771969,
				2130771970,
				2130771971,
				2130771972,
				2130771973,
				2130771974,
				2130771975,
				2130771976,
				2130771977,
				2130771978,
				2130771979,
				2130771980};
			
			public const int SlidingMenu_behindFadeDegree = 10;
			
			public const int SlidingMenu_behindFadeEnabled = 9;
			
			public const int SlidingMenu_behindOffset = 2;
			
			public const int SlidingMenu_behindScrollScale = 4;
			
			public const int SlidingMenu_behindWidth = 3;
			
			public const int SlidingMenu_selectorDrawable = 12;
			
			public const int SlidingMenu_selectorEnabled = 11;
			
			public const int SlidingMenu_shadowDrawable = 7;
			
			public const int SlidingMenu_shadowWidth = 8;
			
			public const int SlidingMenu_touchModeAbove = 5;
			
			public const int SlidingMenu_touchModeBehind = 6;
			
			public const int SlidingMenu_viewAbove = 0;
			
			public const int SlidingMenu_viewBehind = 1;
		}
	}
}
#pragma warning restore 1591
