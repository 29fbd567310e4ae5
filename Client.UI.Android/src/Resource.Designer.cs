#pragma warning disable 1591

[assembly: global::Android.Runtime.ResourceDesignerAttribute("Client.UI.Android.Resource", IsApplication=true)]

namespace Client.UI.Android
{
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource
	{
		
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public static void UpdateIdValues()
		{
			global::Chance.MvvmCross.Plugins.UserInteraction.Droid.Resource.String.library_name = global::Client.UI.Android.Resource.String.library_name;
			global::Cirrious.MvvmCross.Droid.FullFragging.Resource.String.ApplicationName = global::Client.UI.Android.Resource.String.ApplicationName;
			global::Cirrious.MvvmCross.Droid.FullFragging.Resource.String.Hello = global::Client.UI.Android.Resource.String.Hello;
		}

		public class Animation
		{
			
			public const int translate_from_below = 2130968576;
			
			public const int translate_to_below = 2130968577;
			
			static Animation()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation()
			{
			}
		}
		
		public class Array
		{
			
			public const int xwalk_resources_list = 2131427328;
			
			static Array()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array()
			{
			}
		}
		
		public class Attribute
		{
			
			public const int MvxBind = 2130771970;
			
			public const int MvxDropDownItemTemplate = 2130771974;
			
			public const int MvxItemTemplate = 2130771973;
			
			public const int MvxLang = 2130771971;
			
			public const int MvxSource = 2130771975;
			
			public const int MvxTemplate = 2130771972;
			
			public const int select_dialog_multichoice = 2130771968;
			
			public const int select_dialog_singlechoice = 2130771969;
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public class Color
		{
			
			public const int busy_indicator = 2131165191;
			
			public const int button_normal = 2131165192;
			
			public const int button_pressed = 2131165193;
			
			public const int canvas = 2131165188;
			
			public const int color_picker_background_color = 2131165185;
			
			public const int color_picker_border_color = 2131165184;
			
			public const int default_selector = 2131165203;
			
			public const int dropdown_dark_divider_color = 2131165187;
			
			public const int dropdown_divider_color = 2131165186;
			
			public const int gray_light = 2131165202;
			
			public const int material_red = 2131165201;
			
			public const int page_indicator = 2131165190;
			
			public const int seek_progress = 2131165200;
			
			public const int seek_thumb = 2131165199;
			
			public const int soft_grey = 2131165204;
			
			public const int text_border_focused = 2131165198;
			
			public const int text_border_normal = 2131165196;
			
			public const int text_border_pressed = 2131165197;
			
			public const int text_normal = 2131165194;
			
			public const int text_pressed = 2131165195;
			
			public const int toolbar = 2131165189;
			
			public const int transparent_dark = 2131165205;
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
		}
		
		public class Dimension
		{
			
			public const int ActionBarEditTextSize = 2131230730;
			
			public const int BaseMargin = 2131230728;
			
			public const int BasePadding = 2131230727;
			
			public const int DrawerLayoutRightWidth = 2131230729;
			
			public const int color_button_height = 2131230722;
			
			public const int color_picker_gradient_margin = 2131230721;
			
			public const int config_min_scaling_span = 2131230725;
			
			public const int config_min_scaling_touch_major = 2131230726;
			
			public const int dropdown_item_divider_height = 2131230724;
			
			public const int dropdown_item_height = 2131230723;
			
			public const int link_preview_overlay_radius = 2131230720;
			
			static Dimension()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension()
			{
			}
		}
		
		public class Drawable
		{
			
			public const int FileIcon = 2130837552;
			
			public const int border = 2130837504;
			
			public const int bubble = 2130837505;
			
			public const int bubble_arrow_up = 2130837506;
			
			public const int busy = 2130837507;
			
			public const int circle_progress_bar = 2130837508;
			
			public const int circle_shape = 2130837509;
			
			public const int color_button_background = 2130837510;
			
			public const int color_picker_advanced_select_handle = 2130837511;
			
			public const int color_picker_border = 2130837512;
			
			public const int dropdown_popup_background = 2130837513;
			
			public const int dropdown_popup_background_down = 2130837514;
			
			public const int dropdown_popup_background_up = 2130837515;
			
			public const int ic_action_accept = 2130837516;
			
			public const int ic_action_add_group = 2130837517;
			
			public const int ic_action_chat = 2130837518;
			
			public const int ic_action_collection = 2130837519;
			
			public const int ic_action_discard = 2130837520;
			
			public const int ic_action_download = 2130837521;
			
			public const int ic_action_forward = 2130837522;
			
			public const int ic_action_link = 2130837523;
			
			public const int ic_action_new = 2130837524;
			
			public const int ic_action_new_comment = 2130837525;
			
			public const int ic_action_new_event = 2130837526;
			
			public const int ic_action_next_item = 2130837527;
			
			public const int ic_action_overflow = 2130837528;
			
			public const int ic_action_previous_item = 2130837529;
			
			public const int ic_action_refresh = 2130837530;
			
			public const int ic_action_remove = 2130837531;
			
			public const int ic_action_search = 2130837532;
			
			public const int ic_action_secure = 2130837533;
			
			public const int ic_action_send_now = 2130837534;
			
			public const int ic_drawer = 2130837535;
			
			public const int ic_launcher = 2130837536;
			
			public const int ic_menu_search_holo_light = 2130837537;
			
			public const int ic_menu_share_holo_light = 2130837538;
			
			public const int item_collection_layout = 2130837539;
			
			public const int item_oval_layout = 2130837540;
			
			public const int item_oval_selected_layout = 2130837541;
			
			public const int item_oval_selector = 2130837542;
			
			public const int ondemand_overlay = 2130837543;
			
			public const int pageinfo_warning_major = 2130837544;
			
			public const int refresh_blue = 2130837545;
			
			public const int refresh_gray = 2130837546;
			
			public const int selector = 2130837547;
			
			public const int selector_locked = 2130837548;
			
			public const int shadow_bottom = 2130837549;
			
			public const int shadow_top = 2130837550;
			
			public const int splash = 2130837551;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		public class Id
		{
			
			public const int ActionBarEditText = 2131361794;
			
			public const int CollectionGroupGridView = 2131361798;
			
			public const int CollectionItemMenuBind = 2131361884;
			
			public const int CollectionItemMenuDelete = 2131361882;
			
			public const int CollectionItemMenuUnbind = 2131361883;
			
			public const int CollectionItemOpenMenuImageView = 2131361801;
			
			public const int CollectionItemViewDownloadProgressBar = 2131361799;
			
			public const int CollectionItemViewProcessBar = 2131361800;
			
			public const int CollectionItemViewDownloadImageView = 2131361911;
			
			public const int CollectionMenuRefreshButton = 2131361886;
			
			public const int CollectionMenuSearchView = 2131361885;
			
			public const int CollectionViewListView = 2131361802;
			
			public const int FeedViewEditText = 2131361825;
			
			public const int FeedViewListView = 2131361824;
			
			public const int FeedViewOpenSelectUserViewImageView = 2131361826;
			
			public const int FeedViewPostSendImageView = 2131361827;
			
			public const int FeedViewRootRelativeLayout = 2131361823;
			
			public const int GeneralMenuCollection = 2131361888;
			
			public const int GeneralMenuCopyLink = 2131361887;
			
			public const int GeneralMenuFeed = 2131361891;
			
			public const int GeneralMenuLogin = 2131361893;
			
			public const int GeneralMenuLogout = 2131361892;
			
			public const int GeneralMenuMarket = 2131361889;
			
			public const int GeneralMenuOpenFile = 2131361890;
			
			public const int HtmlViewContentRelativeLayout = 2131361828;
			
			public const int HtmlViewProgressBar = 2131361829;
			
			public const int HtmlViewVideoFrameLayout = 2131361830;
			
			public const int ItemListFeedViewCommentsListView = 2131361833;
			
			public const int ItemListFeedViewDataTextView = 2131361832;
			
			public const int ItemListFeedViewNewCommentImageView = 2131361834;
			
			public const int ItemListOpenFileViewImageView = 2131361835;
			
			public const int ItemListOpenFileViewTextView = 2131361836;
			
			public const int ItemListOutlineViewPageIndexTextView = 2131361838;
			
			public const int ItemListOutlineViewTitleTextView = 2131361837;
			
			public const int ItemListPostCommentDataTextView = 2131361831;
			
			public const int LoadingLayout = 2131361839;
			
			public const int LoginViewPasswordEditText = 2131361913;
			
			public const int LoginViewUserNameEditText = 2131361912;
			
			public const int MainViewContentFrameLayout = 2131361841;
			
			public const int MainViewDrawerLayout = 2131361840;
			
			public const int MainViewLeftDrawerFrameLayout = 2131361842;
			
			public const int MainViewNavigationMenu = 2131361843;
			
			public const int MainViewRightDrawerFrameLayout = 2131361844;
			
			public const int MvxBindingTagUnique = 2131361793;
			
			public const int NavigationMenuListView = 2131361852;
			
			public const int OpenFileViewButton = 2131361853;
			
			public const int OpenFileViewListView = 2131361854;
			
			public const int OutlineViewListView = 2131361856;
			
			public const int OutlineViewProgressBar = 2131361857;
			
			public const int OutlineViewTextView = 2131361858;
			
			public const int PostCommentsEditText = 2131361868;
			
			public const int PostCommentsListView = 2131361867;
			
			public const int PostCommentsSendImageView = 2131361869;
			
			public const int TitleOpenFileViewTextView = 2131361871;
			
			public const int ampm = 2131361851;
			
			public const int arrow_image = 2131361878;
			
			public const int card_unmask_input = 2131361796;
			
			public const int card_unmask_instructions = 2131361795;
			
			public const int card_unmask_verification_message = 2131361797;
			
			public const int color_button_swatch = 2131361881;
			
			public const int color_picker_advanced = 2131361807;
			
			public const int color_picker_simple = 2131361808;
			
			public const int date_picker = 2131361814;
			
			public const int date_time_suggestion = 2131361816;
			
			public const int date_time_suggestion_label = 2131361818;
			
			public const int date_time_suggestion_value = 2131361817;
			
			public const int dropdown_icon = 2131361822;
			
			public const int dropdown_label = 2131361820;
			
			public const int dropdown_label_wrapper = 2131361819;
			
			public const int dropdown_popup_window = 2131361792;
			
			public const int dropdown_sublabel = 2131361821;
			
			public const int first_page_container = 2131361859;
			
			public const int gradient = 2131361805;
			
			public const int gradient_border = 2131361804;
			
			public const int hour = 2131361845;
			
			public const int htmlViewFeed = 2131361894;
			
			public const int icon = 2131361865;
			
			public const int icon_view = 2131361876;
			
			public const int main_text = 2131361879;
			
			public const int milli = 2131361850;
			
			public const int minute = 2131361846;
			
			public const int more_colors_button = 2131361810;
			
			public const int more_colors_button_border = 2131361809;
			
			public const int name = 2131361866;
			
			public const int page = 2131361855;
			
			public const int pdfViewBookContents = 2131361904;
			
			public const int pdfViewCancelNote = 2131361900;
			
			public const int pdfViewContainer = 2131361861;
			
			public const int pdfViewDrawNote = 2131361898;
			
			public const int pdfViewFeed = 2131361901;
			
			public const int pdfViewOkNote = 2131361899;
			
			public const int pdfViewPagesMode = 2131361902;
			
			public const int pdfViewPagesOffset = 2131361903;
			
			public const int pdfViewSearchBack = 2131361895;
			
			public const int pdfViewSearchForward = 2131361896;
			
			public const int pdfViewSearchView = 2131361897;
			
			public const int pdfViewSeekBar = 2131361863;
			
			public const int pdfViewSeekBarRelativeLayout = 2131361862;
			
			public const int pdfViewSeekBarTextView = 2131361864;
			
			public const int pickers = 2131361872;
			
			public const int position_in_year = 2131361873;
			
			public const int second = 2131361848;
			
			public const int second_colon = 2131361847;
			
			public const int second_dot = 2131361849;
			
			public const int second_page_container = 2131361860;
			
			public const int seek_bar = 2131361806;
			
			public const int select_action_menu_copy = 2131361907;
			
			public const int select_action_menu_cut = 2131361906;
			
			public const int select_action_menu_paste = 2131361908;
			
			public const int select_action_menu_select_all = 2131361905;
			
			public const int select_action_menu_share = 2131361909;
			
			public const int select_action_menu_web_search = 2131361910;
			
			public const int selected_color_view = 2131361813;
			
			public const int selected_color_view_border = 2131361812;
			
			public const int sub_text = 2131361880;
			
			public const int text = 2131361803;
			
			public const int text_wrapper = 2131361877;
			
			public const int time_picker = 2131361815;
			
			public const int title = 2131361811;
			
			public const int top_view = 2131361875;
			
			public const int webview = 2131361870;
			
			public const int year = 2131361874;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public class Layout
		{
			
			public const int ActionBarCustom = 2130903040;
			
			public const int autofill_card_unmask_prompt = 2130903041;
			
			public const int CollectionGroupView = 2130903042;
			
			public const int CollectionItemView = 2130903043;
			
			public const int CollectionView = 2130903044;
			
			public const int color_picker_advanced_component = 2130903045;
			
			public const int color_picker_dialog_content = 2130903046;
			
			public const int color_picker_dialog_title = 2130903047;
			
			public const int date_time_picker_dialog = 2130903048;
			
			public const int date_time_suggestion = 2130903049;
			
			public const int dropdown_item = 2130903050;
			
			public const int EmptyPageView = 2130903051;
			
			public const int FeedView = 2130903052;
			
			public const int HtmlView = 2130903053;
			
			public const int ItemListComment = 2130903054;
			
			public const int ItemListFeedView = 2130903055;
			
			public const int ItemListOpenFileView = 2130903056;
			
			public const int ItemListOutlineView = 2130903057;
			
			public const int ItemListSelectUsersView = 2130903058;
			
			public const int ItemNavigationMenu = 2130903059;
			
			public const int LoadingLayout = 2130903060;
			
			public const int LoadingView = 2130903061;
			
			public const int LoginView = 2130903062;
			
			public const int main = 2130903063;
			
			public const int MainView = 2130903064;
			
			public const int multi_field_time_picker_dialog = 2130903065;
			
			public const int NavigationMenuView = 2130903066;
			
			public const int OpenFileView = 2130903067;
			
			public const int outline_entry = 2130903068;
			
			public const int OutlineView = 2130903069;
			
			public const int page_horizontal = 2130903070;
			
			public const int PdfView = 2130903071;
			
			public const int picker_entry = 2130903072;
			
			public const int PostCommentsListHeaderView = 2130903073;
			
			public const int PostCommentsView = 2130903074;
			
			public const int print_dialog = 2130903075;
			
			public const int SelectUsersView = 2130903076;
			
			public const int SplashScreen = 2130903077;
			
			public const int textentry = 2130903078;
			
			public const int TitleOpenFileView = 2130903079;
			
			public const int two_field_date_picker = 2130903080;
			
			public const int validation_message_bubble = 2130903081;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public class Menu
		{
			
			public const int CollectionItemMenu = 2131492864;
			
			public const int CollectionMenu = 2131492865;
			
			public const int GeneralMenu = 2131492866;
			
			public const int HtmlViewMenu = 2131492867;
			
			public const int PdfViewMenu = 2131492868;
			
			public const int select_action_menu = 2131492869;
			
			static Menu()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu()
			{
			}
		}
		
		public class Raw
		{
			
			public const int contacts_api = 2131034112;
			
			public const int device_capabilities_api = 2131034113;
			
			public const int icudtl = 2131034114;
			
			public const int launch_screen_api = 2131034115;
			
			public const int messaging_api = 2131034116;
			
			public const int presentation_api = 2131034117;
			
			public const int xwalk = 2131034118;
			
			static Raw()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw()
			{
			}
		}
		
		public class String
		{
			
			public const int Accept = 2131099782;
			
			public const int AppName = 2131099774;
			
			public const int ApplicationName = 2131099772;
			
			public const int AutoAuthOnStart = 2131099792;
			
			public const int Available = 2131099807;
			
			public const int Bind = 2131099797;
			
			public const int BookContents = 2131099779;
			
			public const int Cancel = 2131099795;
			
			public const int Close = 2131099809;
			
			public const int CollapseComments = 2131099803;
			
			public const int Collection = 2131099785;
			
			public const int Comment = 2131099805;
			
			public const int CopyLink = 2131099783;
			
			public const int Decline = 2131099813;
			
			public const int Delete = 2131099796;
			
			public const int DividePages = 2131099777;
			
			public const int DrawNote = 2131099780;
			
			public const int Exit = 2131099789;
			
			public const int Feed = 2131099786;
			
			public const int Hello = 2131099771;
			
			public const int LinkCopied = 2131099784;
			
			public const int Login = 2131099790;
			
			public const int Market = 2131099788;
			
			public const int NoCommentsYet = 2131099806;
			
			public const int NoOutline = 2131099814;
			
			public const int Notes = 2131099781;
			
			public const int OffsetPages = 2131099778;
			
			public const int OnePage = 2131099775;
			
			public const int Open = 2131099808;
			
			public const int OpenFile = 2131099787;
			
			public const int Participate = 2131099812;
			
			public const int Password = 2131099791;
			
			public const int PostText = 2131099804;
			
			public const int RefreshCollection = 2131099794;
			
			public const int RemindMeLater = 2131099811;
			
			public const int SelectUsers = 2131099799;
			
			public const int Send = 2131099801;
			
			public const int ShowAllComments = 2131099802;
			
			public const int SignIn = 2131099793;
			
			public const int TwoPagesMode = 2131099776;
			
			public const int Unbind = 2131099798;
			
			public const int WriteComment = 2131099800;
			
			public const int accept = 2131099767;
			
			public const int accessibility_date_picker_month = 2131099678;
			
			public const int accessibility_date_picker_week = 2131099682;
			
			public const int accessibility_date_picker_year = 2131099679;
			
			public const int accessibility_datetime_picker_date = 2131099696;
			
			public const int accessibility_datetime_picker_time = 2131099697;
			
			public const int accessibility_time_picker_ampm = 2131099691;
			
			public const int accessibility_time_picker_hour = 2131099687;
			
			public const int accessibility_time_picker_milli = 2131099690;
			
			public const int accessibility_time_picker_minute = 2131099688;
			
			public const int accessibility_time_picker_second = 2131099689;
			
			public const int actionbar_share = 2131099649;
			
			public const int actionbar_web_search = 2131099650;
			
			public const int app_name = 2131099648;
			
			public const int cancel = 2131099722;
			
			public const int cannot_open_buffer = 2131099760;
			
			public const int cannot_open_document = 2131099757;
			
			public const int cannot_open_document_Reason = 2131099758;
			
			public const int cannot_open_file_Path = 2131099759;
			
			public const int card_unmask_input_hint = 2131099701;
			
			public const int choose_value = 2131099763;
			
			public const int color_picker_button_black = 2131099675;
			
			public const int color_picker_button_blue = 2131099671;
			
			public const int color_picker_button_cancel = 2131099667;
			
			public const int color_picker_button_cyan = 2131099670;
			
			public const int color_picker_button_green = 2131099672;
			
			public const int color_picker_button_magenta = 2131099673;
			
			public const int color_picker_button_more = 2131099662;
			
			public const int color_picker_button_red = 2131099669;
			
			public const int color_picker_button_set = 2131099666;
			
			public const int color_picker_button_white = 2131099676;
			
			public const int color_picker_button_yellow = 2131099674;
			
			public const int color_picker_dialog_title = 2131099668;
			
			public const int color_picker_hue = 2131099663;
			
			public const int color_picker_saturation = 2131099664;
			
			public const int color_picker_value = 2131099665;
			
			public const int copied_to_clipboard = 2131099752;
			
			public const int copy = 2131099735;
			
			public const int copy_text = 2131099768;
			
			public const int copy_text_to_the_clipboard = 2131099765;
			
			public const int cpu_arch_mismatch_message = 2131099716;
			
			public const int cpu_arch_mismatch_title = 2131099715;
			
			public const int copy_to_clipboard_failure_message = 2131099677;
			
			public const int date_picker_dialog_clear = 2131099700;
			
			public const int date_picker_dialog_other_button_label = 2131099698;
			
			public const int date_picker_dialog_set = 2131099680;
			
			public const int date_picker_dialog_title = 2131099699;
			
			public const int date_time_picker_dialog_title = 2131099695;
			
			public const int delete = 2131099737;
			
			public const int dismiss = 2131099744;
			
			public const int drawer_close = 2131099816;
			
			public const int drawer_open = 2131099815;
			
			public const int document_has_changes_save_them_ = 2131099756;
			
			public const int download_already_exists_toast = 2131099707;
			
			public const int download_failed_toast = 2131099708;
			
			public const int download_finished_toast = 2131099709;
			
			public const int download_no_permission_toast = 2131099706;
			
			public const int download_start_toast = 2131099705;
			
			public const int draw_annotation = 2131099754;
			
			public const int edit_annotations = 2131099740;
			
			public const int enter_password = 2131099728;
			
			public const int entering_reflow_mode = 2131099748;
			
			public const int fill_out_text_field = 2131099761;
			
			public const int format_currently_not_supported = 2131099769;
			
			public const int goto_store_button_label = 2131099717;
			
			public const int http_auth_log_in = 2131099714;
			
			public const int http_auth_password = 2131099713;
			
			public const int http_auth_title = 2131099711;
			
			public const int http_auth_user_name = 2131099712;
			
			public const int highlight = 2131099738;
			
			public const int ink = 2131099741;
			
			public const int js_alert_title = 2131099702;
			
			public const int js_confirm_title = 2131099703;
			
			public const int js_prompt_title = 2131099704;
			
			public const int leaving_reflow_mode = 2131099749;
			
			public const int library_name = 2131099773;
			
			public const int low_memory_error = 2131099660;
			
			public const int media_player_error_button = 2131099654;
			
			public const int media_player_error_text_invalid_progressive_playback = 2131099652;
			
			public const int media_player_error_text_unknown = 2131099653;
			
			public const int media_player_error_title = 2131099651;
			
			public const int media_player_loading_video = 2131099655;
			
			public const int month_picker_dialog_title = 2131099681;
			
			public const int more = 2131099766;
			
			public const int no = 2131099747;
			
			public const int no_further_occurrences_found = 2131099732;
			
			public const int no_media_hint = 2131099721;
			
			public const int no_media_warning = 2131099720;
			
			public const int no_text_selected = 2131099753;
			
			public const int not_supported = 2131099764;
			
			public const int nothing_to_save = 2131099755;
			
			public const int okay = 2131099762;
			
			public const int opening_file_error = 2131099661;
			
			public const int outline_title = 2131099727;
			
			public const int parent_directory = 2131099745;
			
			public const int picker_title_App_Ver_Dir = 2131099726;
			
			public const int print = 2131099743;
			
			public const int print_failed = 2131099750;
			
			public const int profiler_error_toast = 2131099659;
			
			public const int profiler_no_storage_toast = 2131099658;
			
			public const int profiler_started_toast = 2131099656;
			
			public const int profiler_stopped_toast = 2131099657;
			
			public const int report_feedback_button_label = 2131099718;
			
			public const int save = 2131099742;
			
			public const int search = 2131099734;
			
			public const int search_backwards = 2131099723;
			
			public const int search_document = 2131099725;
			
			public const int search_forwards = 2131099724;
			
			public const int searching_ = 2131099730;
			
			public const int select = 2131099733;
			
			public const int select_text = 2131099751;
			
			public const int ssl_alert_title = 2131099710;
			
			public const int strike_out = 2131099736;
			
			public const int text_not_found = 2131099729;
			
			public const int time_picker_dialog_am = 2131099684;
			
			public const int time_picker_dialog_hour_minute_separator = 2131099692;
			
			public const int time_picker_dialog_minute_second_separator = 2131099693;
			
			public const int time_picker_dialog_pm = 2131099685;
			
			public const int time_picker_dialog_second_subsecond_separator = 2131099694;
			
			public const int time_picker_dialog_title = 2131099686;
			
			public const int toggle_links = 2131099731;
			
			public const int toggle_reflow_mode = 2131099770;
			
			public const int underline = 2131099739;
			
			public const int up = 2131099810;
			
			public const int version = 2131099719;
			
			public const int week_picker_dialog_title = 2131099683;
			
			public const int yes = 2131099746;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
		
		public class Style
		{
			
			public const int ActionBarCustom = 2131296261;
			
			public const int AppTheme = 2131296260;
			
			public const int DropdownPopupWindow = 2131296259;
			
			public const int SelectActionMenuShare = 2131296257;
			
			public const int SelectActionMenuWebSearch = 2131296258;
			
			public const int SelectPopupDialog = 2131296256;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
		
		public class Styleable
		{
			
			
			public static int[] MvxBinding = new int[] {
					2130771970,
					2130771971};
			
			public static int[] MvxControl = new int[] {
					2130771972};
			
			public static int[] MvxImageView = new int[] {
					2130771975};
			
			public static int[] MvxListView = new int[] {
					2130771973,
					2130771974};
			
			static Styleable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable()
			{
			}
			
			public const int MvxBinding_MvxBind = 0;
			
			public const int MvxBinding_MvxLang = 1;
			
			public const int MvxControl_MvxTemplate = 0;
			
			public const int MvxImageView_MvxSource = 0;
			
			public const int MvxListView_MvxDropDownItemTemplate = 1;
			
			public const int MvxListView_MvxItemTemplate = 0;
		}
	}
}
#pragma warning restore 1591
