namespace MemMoni.Properties {
    using System;
    
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションを指定して
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MemMoni.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースに対し、
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   「現在のスレッドは MTA ですので、デバイスのアクセスはできません。」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_DEVICE_STATUS1 {
            get {
                return ResourceManager.GetString("IDS_DEVICE_STATUS1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「デバイスが存在しません。」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_DEVICE_STATUS2 {
            get {
                return ResourceManager.GetString("IDS_DEVICE_STATUS2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「デバイスエラーです。」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_DEVICE_STATUS3 {
            get {
                return ResourceManager.GetString("IDS_DEVICE_STATUS3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「リトルエンディアン」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_ENDIAN1 {
            get {
                return ResourceManager.GetString("IDS_ENDIAN1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ビッグエンディアン」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_ENDIAN2 {
            get {
                return ResourceManager.GetString("IDS_ENDIAN2", resourceCulture);
            }
        }

        /// <summary>
        ///   「モニタリングの設定情報ファイル(*.mem)|*.mem|すべてのファイル(*.*)|*.*」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_FILEDLG_FILTER1 {
            get {
                return ResourceManager.GetString("IDS_FILEDLG_FILTER1", resourceCulture);
            }
        }

        /// <summary>
        ///   「モニタリング結果ログファイル(*.csv)|*.csv|すべてのファイル(*.*)|*.*」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_FILEDLG_FILTER2 {
            get {
                return ResourceManager.GetString("IDS_FILEDLG_FILTER2", resourceCulture);
            }
        }

        /// <summary>
        ///   「参照イメージファイル(*.*)|*.*」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_FILEDLG_FILTER3 {
            get {
                return ResourceManager.GetString("IDS_FILEDLG_FILTER3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「モニタリングの設定情報ファイル」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_FILEDLG_TITLE1 {
            get {
                return ResourceManager.GetString("IDS_FILEDLG_TITLE1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「モニタリング結果ログファイル」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_FILEDLG_TITLE2 {
            get {
                return ResourceManager.GetString("IDS_FILEDLG_TITLE2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「参照イメージファイル」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_FILEDLG_TITLE3 {
            get {
                return ResourceManager.GetString("IDS_FILEDLG_TITLE3", resourceCulture);
            }
        }

        /// <summary>
        ///   「EnglishUS」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_LANG_EN {
            get {
                return ResourceManager.GetString("IDS_LANG_EN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「日本語」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_LANG_JP {
            get {
                return ResourceManager.GetString("IDS_LANG_JP", resourceCulture);
            }
        }

        /// <summary>
        ///   「ユーザ名を入力してください。」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_LICENCE_ERR1 {
            get {
                return ResourceManager.GetString("IDS_LICENCE_ERR1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ライセンスキーを入力してください。」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_LICENCE_ERR2 {
            get {
                return ResourceManager.GetString("IDS_LICENCE_ERR2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ライセンスキーが正しくありません。」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_LICENCE_ERR3 {
            get {
                return ResourceManager.GetString("IDS_LICENCE_ERR3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「製品登録」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_LICENCE_TITLE {
            get {
                return ResourceManager.GetString("IDS_LICENCE_TITLE", resourceCulture);
            }
        }

        /// <summary>
        ///   「コマンド」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_LIST_CMD_TYPE1 {
            get {
                return ResourceManager.GetString("IDS_LIST_CMD_TYPE1", resourceCulture);
            }
        }

        /// <summary>
        ///   「アドレス」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_LIST_CMD_TYPE2 {
            get {
                return ResourceManager.GetString("IDS_LIST_CMD_TYPE2", resourceCulture);
            }
        }

        /// <summary>
        ///   「メモリ」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_LIST_CMD_TYPE3 {
            get {
                return ResourceManager.GetString("IDS_LIST_CMD_TYPE3", resourceCulture);
            }
        }

        /// <summary>
        ///   「t32=[Trace32 コマンド文字列]」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_LIST_CMD1 {
            get {
                return ResourceManager.GetString("IDS_LIST_CMD1", resourceCulture);
            }
        }

        /// <summary>
        ///   「addr=0x[Hex(16)]」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_LIST_CMD2 {
            get {
                return ResourceManager.GetString("IDS_LIST_CMD2", resourceCulture);
            }
        }

        /// <summary>
        ///   「addr=[command String]」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_LIST_CMD3 {
            get {
                return ResourceManager.GetString("IDS_LIST_CMD3", resourceCulture);
            }
        }

        /// <summary>
        ///   「mem=0x[Hex(16)] size=[10進数]」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_LIST_CMD4 {
            get {
                return ResourceManager.GetString("IDS_LIST_CMD4", resourceCulture);
            }
        }

        /// <summary>
        ///   「属性=バイト」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_LIST_MISC1 {
            get {
                return ResourceManager.GetString("IDS_LIST_MISC1", resourceCulture);
            }
        }

        /// <summary>
        ///   「属性=ストリング」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_LIST_MISC2 {
            get {
                return ResourceManager.GetString("IDS_LIST_MISC2", resourceCulture);
            }
        }

        /// <summary>
        ///   「符号=unsigned」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_LIST_SYMBOL1 {
            get {
                return ResourceManager.GetString("IDS_LIST_SYMBOL1", resourceCulture);
            }
        }

        /// <summary>
        ///   「符号=signed」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_LIST_SYMBOL2 {
            get {
                return ResourceManager.GetString("IDS_LIST_SYMBOL2", resourceCulture);
            }
        }

        /// <summary>
        ///   「モニタリング対象」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_MON_TITLE_ADDRESS {
            get {
                return ResourceManager.GetString("IDS_MON_TITLE_ADDRESS", resourceCulture);
            }
        }

        /// <summary>
        ///   「シンボル名」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_MON_TITLE_SYMBOL {
            get {
                return ResourceManager.GetString("IDS_MON_TITLE_SYMBOL", resourceCulture);
            }
        }

        /// <summary>
        ///   「値」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_MON_TITLE_VALUE {
            get {
                return ResourceManager.GetString("IDS_MON_TITLE_VALUE", resourceCulture);
            }
        }

        /// <summary>
        ///   「この監視設定を削除しますか？」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_MSG_DEL1 {
            get {
                return ResourceManager.GetString("IDS_MSG_DEL1", resourceCulture);
            }
        }

        /// <summary>
        ///   「監視設定が存在しません。」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_MSG_DEL2 {
            get {
                return ResourceManager.GetString("IDS_MSG_DEL2", resourceCulture);
            }
        }

        /// <summary>
        ///   「このIPアドレスが設定されていません。」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_MSG_ERR1 {
            get {
                return ResourceManager.GetString("IDS_MSG_ERR1", resourceCulture);
            }
        }

        /// <summary>
        ///   「この範囲のメモリが監視対象外です。」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_MSG_ERR2 {
            get {
                return ResourceManager.GetString("IDS_MSG_ERR2", resourceCulture);
            }
        }

        /// <summary>
        ///   「シンボル名が不正です。」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_MSG_ERR3 {
            get {
                return ResourceManager.GetString("IDS_MSG_ERR3", resourceCulture);
            }
        }

        /// <summary>
        ///   「結果ログファイルを保存します。」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_MSG_FILE1 {
            get {
                return ResourceManager.GetString("IDS_MSG_FILE1", resourceCulture);
            }
        }

        /// <summary>
        ///   「通常|9600|8|None|1」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_SERIALPORT {
            get {
                return ResourceManager.GetString("IDS_SERIALPORT", resourceCulture);
            }
        }

        /// <summary>
        ///   「監視設定削除」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_TITLE_DEL1 {
            get {
                return ResourceManager.GetString("IDS_TITLE_DEL1", resourceCulture);
            }
        }

        /// <summary>
        ///   「設定ファイルを保存」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_TITLE_FILE1 {
            get {
                return ResourceManager.GetString("IDS_TITLE_FILE1", resourceCulture);
            }
        }

        /// <summary>
        ///   「結果ログファイルを保存」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_TITLE_FILE2 {
            get {
                return ResourceManager.GetString("IDS_TITLE_FILE2", resourceCulture);
            }
        }

        /// <summary>
        ///   「ファイルのオープンエラー」に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IDS_TITLE_FILE3 {
            get {
                return ResourceManager.GetString("IDS_TITLE_FILE3", resourceCulture);
            }
        }
    }
}
