/*
 * Describes an exhibition event record keyed by ExhID, with paired Vietnamese (VN) and English
 * (EN) text fields. Validation attributes carry Vietnamese messages, and only the VN side of each
 * pair is required, so EN fields may stay empty. Start and end are stored as a nullable date plus
 * separate hour and minute numbers. The Date and Integer attributes come from
 * DataAnnotationsExtensions, the rest from System.ComponentModel.DataAnnotations.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using DataAnnotationsExtensions;
namespace telvoFen.Models
{
    public class tbExhibition
    {
        [Key]
        public int ExhID { get; set; }
        /// <summary>
        /// The VN title is mandatory, while the EN title below only has the same 500-character cap.
        /// </summary>
        [DisplayName("Chủ đề sự kiện:(VN)")]
        [MaxLength(500, ErrorMessage = "Chủ đề sự kiện quá dài. Vui lòng nhập trong 500 ký tự.")]
        [Required(ErrorMessage = "Vui lòng nhập chủ đề sự kiện.")]
        public string TitleVN { get; set; }
        [DisplayName("Chủ đề sự kiện:(EN)")]
        [MaxLength(500, ErrorMessage = "Chủ đề sự kiện quá dài. Vui lòng nhập trong 500 ký tự.")]
        public string TitleEN { get; set; }
        /// <summary>
        /// Nullable, so an empty field binds to null and Required reports its own message. Date
        /// rejects text that does not parse as a date. The format shows the month first, in edit
        /// fields as well.
        /// </summary>
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}", ApplyFormatInEditMode = true)]
        [Required(ErrorMessage = "Vui lòng nhập ngày diễn ra sự kiện.")]
        [Date(ErrorMessage="Vui lòng nhập ngày tháng theo định dạng MM/dd/yyyy")]
        [DisplayName("Ngày diễn ra sự kiện:")]
        public System.DateTime? StartDate { get; set; }
        /// <summary>
        /// Formatted and validated exactly like StartDate.
        /// </summary>
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:MM/dd/yyyy}", ApplyFormatInEditMode = true)]
        [Required(ErrorMessage = "Vui lòng nhập ngày kết thúc diễn ra sự kiện.")]
        [Date(ErrorMessage = "Vui lòng nhập ngày tháng theo định dạng MM/dd/yyyy")]
        [DisplayName("Ngày kết thúc sự kiện:")]
        public Nullable<System.DateTime> EndDate { get; set; }
        /// <summary>
        /// Range bounds are inclusive, so 0 through 24 pass and 25 fails; the {0:00} format pads
        /// single digits, showing 7 as 07.
        /// </summary>
        [Required(ErrorMessage="Vui lòng nhập giờ diễn ra sự kiện.")]
        [DisplayFormat(DataFormatString="{0:00}",ApplyFormatInEditMode=true)]       
        [Integer(ErrorMessage = "Vui lòng nhập số.")]
        [DisplayName("Giờ diễn ra sự kiện:")]
        [Range(0,24,ErrorMessage="Giờ diễn ra sự kiện không đúng. Vui lòng nhập trong khoảng 0 - 24")]
        public short StartHour { get; set; }
        /// <summary>
        /// With no DisplayName here, labels and messages fall back to the property name EndHour.
        /// </summary>
        [DisplayFormat(DataFormatString = "{0:00}", ApplyFormatInEditMode = true)]  
        [Required(ErrorMessage="Vui lòng nhập giờ kết thúc sự kiện.")]
        [Integer(ErrorMessage = "Vui lòng nhập số.")]
        [Range(0,24,ErrorMessage="Giờ kết thúc sự kiện không đúng. Vui lòng nhập trong khoảng 0 - 24")]
        public short EndHour { get; set; }
        /// <summary>
        /// Minutes accept 0 through 60 inclusive and render padded, so 5 shows as 05.
        /// </summary>
        [Required(ErrorMessage="Vui lòng nhập giờ diễn ra sự kiện.")]
        [Integer(ErrorMessage = "Vui lòng nhập số.")]
        [DisplayFormat(DataFormatString = "{0:00}", ApplyFormatInEditMode = true)]  
        [Range(0,60,ErrorMessage="Giờ diễn ra sự kiện không đúng. Vui lòng nhập trong khoảng 0 - 60")]
        public short StartMinute { get; set; }
        /// <summary>
        /// Same range and padding as StartMinute; like EndHour it has no DisplayName.
        /// </summary>
        [Integer(ErrorMessage = "Vui lòng nhập số.")]
        [Required(ErrorMessage="Vui lòng nhập giờ diễn ra sự kiện.")]
        [Range(0,60,ErrorMessage="Giờ kết thúc sự kiện không đúng. Vui lòng nhập trong khoảng 0 - 60")]
        [DisplayFormat(DataFormatString = "{0:00}", ApplyFormatInEditMode = true)]
        public short EndMinute { get; set; }
        /// <summary>
        /// Venue text is capped at 200 characters; only the VN variant is required.
        /// </summary>
        [DisplayName("Nơi diễn ra sự kiện:(VN)")]
        [MaxLength(200, ErrorMessage = "Nơi diễn ra sự kiện quá dài. Vui lòng nhập trong 200 ký tự.")]
        [Required(ErrorMessage = "Vui lòng nhập nơi diễn ra sự kiện.")]
        public string VenueVN {get;set;}
        [DisplayName("Nơi diễn ra sự kiện:(EN)")]
        [MaxLength(200, ErrorMessage = "Nơi diễn ra sự kiện quá dài. Vui lòng nhập trong 200 ký tự.")]
        public string VenueEN {get;set;}
        /// <summary>
        /// Content fields carry no length cap, so text of any length passes validation.
        /// </summary>
        [DisplayName("Nội dung sự kiện:(VN)")]
        [Required(ErrorMessage = "Vui lòng nhập nội dung sự kiện.")]
        public string SubjectVN { get; set; }
        [DisplayName("Nội dung sự kiện:(EN)")]
        public string SubjectEN {get;set;}
        /// <summary>
        /// Attendance is stored as free text rather than a number; validation enforces the
        /// MaxLength argument of 200 characters.
        /// </summary>
        [Required(ErrorMessage = "Vui lòng nhập số lượng đơn vị tham gia.")]
        [DisplayName("Số lượng đơn vị tham gia:(VN)")]
        [MaxLength(200, ErrorMessage = "Số lượng đơn vị tham gia quá dài. Vui lòng nhập trong 20 ký tự.")]
        public string AttendedVN { get; set; }
        [MaxLength(200, ErrorMessage = "Số lượng đơn vị tham gia quá dài. Vui lòng nhập trong 20 ký tự.")]
        [DisplayName("Số lượng đơn vị tham gia:(EN)")]
        public string AttendedEN {get;set;}
        /// <summary>
        /// Area is also free text with no length cap; only AreaVN is required.
        /// </summary>
        [DisplayName("Diện tích:(VN)")]
        [Required(ErrorMessage="Vui lòng nhập diện tích triển lãm.")]
        public string AreaVN { get; set; }
        [DisplayName("Diện tích:(EN)")]
        public string AreaEN {get;set;}
        /// <summary>
        /// Guest count is free text capped at 200 characters, required only in VN.
        /// </summary>
        [DisplayName("Số lượng khách tham gia:(VN)")]
        [MaxLength(200, ErrorMessage = "Số lượng khách tham dự quá dài. Vui lòng nhập trong vòng 200 ký tự.")]
        [Required(ErrorMessage = "Vui lòng nhập số lượng khách tham gia.")]
        public string GuestAttendVN { get; set; }
        [DisplayName("Số lượng khách tham gia:(EN)")]
        [MaxLength(200,ErrorMessage="Số lượng khách tham dự quá dài. Vui lòng nhập trong vòng 200 ký tự.")]
        public string GuestAttendEN {get;set;}
        /// <summary>
        /// The organizer, cooperating unit, sponsor, information sponsor and target pairs below
        /// share one pattern: VN required, EN optional, neither length-capped.
        /// </summary>
        [Required(ErrorMessage="Vui lòng nhập đơn vị tổ chức.")]
        [DisplayName("Đơn vị tổ chức:(VN)")]
        public string HolderVN { get; set; }
        [DisplayName("Đơn vị tổ chức:(EN)")]
        public string HolderEN {get;set;}
        [DisplayName("Đơn vị phối hợp:(VN)")]
        [Required(ErrorMessage="Vui lòng nhập đơn vị phối hợp.")]
        public string CooperateVN { get; set; }
        [DisplayName("Đơn vị phối hợp:(EN)")]
        public string CooperateEN {get;set;}
        [Required(ErrorMessage="Vui lòng nhập đơn vị bảo trợ.")]
        [DisplayName("Đơn vị bảo trợ:(VN)")]
        public string SponsorVN { get; set; }
        [DisplayName("Đơn vị bảo trợ:(EN)")]
        public string SponsorEN {get;set;}
        [Required(ErrorMessage="Vui lòng nhập đơn vị bảo trợ thông tin.")]
        [DisplayName("Đơn vị bảo trợ thông tin:(VN)")]
        public string SponsorInfVN { get; set; }
        [DisplayName("Đơn vị bảo trợ thông tin:(EN)")]
        public string SponsorInfEN {get;set;}
        [Required(ErrorMessage="Vui lòng nhập mục tiêu.")]
        [DisplayName("Mục tiêu:(VN)")]
        public string TargetVN { get; set; }
        [DisplayName("Mục tiêu:(EN)")]
        public string TargetEN {get;set;}
    }
}
