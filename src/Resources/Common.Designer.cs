namespace telvoFen.Resources {
    /// <summary>
    ///   Lớp chuỗi nguồn được gõ mạnh, dành cho việc tra cứu bản dịch, v.v.
    /// </summary>
    // Lớp này được Lớp tạo chuỗi nguồn tạm vụ bằng công cụ như ResGen hoặc Visual Studio.
    // Để thêm hoặc loại bỏ một thành viên, hãy chỉnh sửa tệp .ResX và chạy lại ResGen
    // với tùy chọn /str (bắt đầu từ phần Tạo việc tra cứu bản dịch gõ mạnh cho nguồn) hoặc tạo lại dự án VS của bạn.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Common {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Common() {
        }
        
        /// <summary>
        ///   Trả về thể hiện ResourceManager được lưu trong bộ nhớ đệm bởi lớp này.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("telvoFen.Resources.Common", typeof(Common).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Ghi đè thuộc tính CurrentUICulture của luồng hiện tại cho tất cả
        ///   các tra cứu tài nguyên bằng lớp cụ thể này.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Tra cứu một chuỗi được bản địa hóa giống Contact.
        /// </summary>
        public static string Contact {
            get {
                return ResourceManager.GetString("Contact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu một chuỗi được bản địa hóa giống Exhibition.
        /// </summary>
        public static string Exhibition {
            get {
                return ResourceManager.GetString("Exhibition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu một chuỗi được bản địa hóa giống Introduce.
        /// </summary>
        public static string Introduce {
            get {
                return ResourceManager.GetString("Introduce", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tra cứu một chuỗi được bản địa hóa giống News.
        /// </summary>
        public static string News {
            get {
                return ResourceManager.GetString("News", resourceCulture);
            }
        }
    }
}
