/*
 * Maps numeric error codes to readable message text by giving each enum member an explicit int
 * value and a System.ComponentModel DescriptionAttribute. Because the text exists only as
 * attribute metadata, code that wants the message has to read it by reflection from the member's
 * field; the enum offers no method for this. Values are listed in ascending order from 0 to 3623
 * with many gaps. Several messages appear more than once, and since member names must be unique,
 * the later duplicates carry a numeric suffix.
 */
using System;
using System.ComponentModel;

namespace dorvaVo.Core.Core.Exceptions
{
    /// <summary>
    /// A plain int-backed enum without [Flags], so values are not meant to be combined: 5 (binary
    /// 101) | 6 (binary 110) gives 7 (binary 111), which reads back as Out_of_memory rather than as
    /// both inputs. default(Vb6ErrorCodes) and any zero-initialized field of this type is Success.
    /// Enum.GetValues returns members sorted by value, and because the declarations are already
    /// ascending, that order matches the source order.
    /// </summary>
    public enum Vb6ErrorCodes
    {
        /// <summary>
        /// The only member without a Description attribute. A reflection lookup of
        /// DescriptionAttribute on this field finds nothing, so any code that turns members into
        /// message text must handle that case instead of assuming every member has one.
        /// </summary>
        Success = 0,

        /// <summary>
        /// Each description ends with the member's own value in parentheses; here the text ends in
        /// (5) and the member is 5. A typical read is
        /// typeof(Vb6ErrorCodes).GetField(nameof(Invalid_procedure_call)) followed by fetching its
        /// DescriptionAttribute.
        /// </summary>
        [Description("Invalid procedure call (5)")]
        Invalid_procedure_call = 5,

        /// <summary>
        /// Every value is written explicitly after =, so moving these lines around changes no
        /// numbers. Editing a number changes what any stored or compared int means, while renaming
        /// a member changes ToString output and any parsing by name.
        /// </summary>
        [Description("Overflow (6)")]
        Overflow = 6,

        /// <summary>
        /// Out_of_memory_3178 has the same message with a trailing period. Because enum member
        /// names must be unique, the later entry takes the suffix, so (Vb6ErrorCodes)7 gives this
        /// member and (Vb6ErrorCodes)3178 gives the other.
        /// </summary>
        [Description("Out of memory (7)")]
        Out_of_memory = 7,

        /// <summary>
        /// No member has value 8. (Vb6ErrorCodes)8 still compiles and runs, but the result is
        /// unnamed: ToString returns "8" and Enum.IsDefined returns false.
        /// </summary>
        [Description("Subscript out of range (9)")]
        Subscript_out_of_range = 9,

        /// <summary>
        /// Member names come from the message words joined by underscores, keeping the
        /// capitalization of the text. This gives long sentence-like identifiers such as this one,
        /// with the parenthesized number dropped.
        /// </summary>
        [Description("This array is fixed or temporarily locked (10)")]
        This_array_is_fixed_or_temporarily_locked = 10,

        /// <summary>
        /// Value 12 is skipped, so the numbers jump from 11 to 13. Casting 12 from an int gives an
        /// unnamed value that reflection cannot map to any description.
        /// </summary>
        [Description("Division by zero (11)")]
        Division_by_zero = 11,

        /// <summary>
        /// Type_mismatch_in_JOIN_expression (3615) starts with the same words but has different
        /// text, so neither name needs a suffix.
        /// </summary>
        [Description("Type mismatch (13)")]
        Type_mismatch = 13,

        /// <summary>
        /// The values so far are small enough that a byte could hold them, but later members reach
        /// 3623, so the default int underlying type is required.
        /// </summary>
        [Description("Out of string space (14)")]
        Out_of_string_space = 14,

        /// <summary>
        /// The _16 suffix separates this member from Expression_too_complex_2445, whose text
        /// differs only in case and a period. Without the suffixes, Enum.Parse with ignoreCase set
        /// to true could not tell the two apart. Value 15 is skipped just before this.
        /// </summary>
        [Description("Expression Too Complex (16)")]
        Expression_Too_Complex_16 = 16,

        /// <summary>
        /// The apostrophe in the message is dropped, giving Cant rather than Can_t. Other members
        /// turn an apostrophe into an underscore instead, as
        /// Foreign_application_won_t_perform_DDE_method_or_operation does, so a search by message
        /// wording has to try both forms.
        /// </summary>
        [Description("Can't perform requested operation (17)")]
        Cant_perform_requested_operation = 17,

        /// <summary>
        /// Values 17 and 18 are consecutive, but 19 is unused before Resume_without_error.
        /// </summary>
        [Description("User interrupt occurred (18)")]
        User_interrupt_occurred = 18,

        /// <summary>
        /// After 20 comes a gap of seven unused values, 21 through 27. Casting any of them gives an
        /// unnamed value.
        /// </summary>
        [Description("Resume without error (20)")]
        Resume_without_error = 20,

        /// <summary>
        /// Enum.Parse accepts either a member name or a numeric string, so "28" and
        /// "Out_of_stack_space" both parse to this member, and "27" parses to an unnamed value
        /// without throwing.
        /// </summary>
        [Description("Out of stack space (28)")]
        Out_of_stack_space = 28,

        /// <summary>
        /// The commas in the message are removed and the words joined by single underscores.
        /// Capitals stay where the text has them, as in Sub, Function and Property.
        /// </summary>
        [Description("Sub, Function, or Property not defined (35)")]
        Sub_Function_or_Property_not_defined = 35,

        /// <summary>
        /// Eleven values, 36 through 46, are unused before this member. The next three members, 47
        /// to 49, are consecutive.
        /// </summary>
        [Description("Too many DLL application clients (47)")]
        Too_many_DLL_application_clients = 47,

        [Description("Error in loading DLL (48)")]
        Error_in_loading_DLL = 48,

        /// <summary>
        /// Three consecutive DLL-related values, 47 to 49, sit together. Value 50 is then skipped
        /// before Internal_error.
        /// </summary>
        [Description("Bad DLL calling convention (49)")]
        Bad_DLL_calling_convention = 49,

        [Description("Internal error (51)")]
        Internal_error = 51,

        /// <summary>
        /// Values 52 through 55 form a run of file-related members. Value 56 is skipped before
        /// Device_I_O_error.
        /// </summary>
        [Description("Bad file name or number (52)")]
        Bad_file_name_or_number = 52,

        [Description("File not found (53)")]
        File_not_found = 53,

        [Description("Bad file mode (54)")]
        Bad_file_mode = 54,

        [Description("File already open (55)")]
        File_already_open = 55,

        /// <summary>
        /// The slash in I/O becomes an underscore, giving I_O. Path/File later becomes Path_File by
        /// the same rule.
        /// </summary>
        [Description("Device I/O error (57)")]
        Device_I_O_error = 57,

        [Description("File already exists (58)")]
        File_already_exists = 58,

        [Description("Bad record length (59)")]
        Bad_record_length = 59,

        /// <summary>
        /// Value 60 is unused, and after 63 the values 64 to 66 are also unused before
        /// Too_many_files.
        /// </summary>
        [Description("Disk full (61)")]
        Disk_full = 61,

        [Description("Input past end of file (62)")]
        Input_past_end_of_file = 62,

        [Description("Bad record number (63)")]
        Bad_record_number = 63,

        [Description("Too many files (67)")]
        Too_many_files = 67,

        [Description("Device unavailable (68)")]
        Device_unavailable = 68,

        /// <summary>
        /// Value 69 is skipped before Permission_denied, and 72 and 73 are skipped after
        /// Disk_not_ready.
        /// </summary>
        [Description("Permission denied (70)")]
        Permission_denied = 70,

        [Description("Disk not ready (71)")]
        Disk_not_ready = 71,

        [Description("Can't rename with different drive (74)")]
        Cant_rename_with_different_drive = 74,

        /// <summary>
        /// Path/File is turned into Path_File in the name. The parenthesized (75) is dropped there,
        /// as for every other member name shown so far.
        /// </summary>
        [Description("Path/File access error (75)")]
        Path_File_access_error = 75,

        [Description("Path not found (76)")]
        Path_not_found = 76,

        /// <summary>
        /// Fourteen values, 77 through 90, are unused before this member. Values 91 to 94 then form
        /// a consecutive run.
        /// </summary>
        [Description("Object variable or With block variable not set (91)")]
        Object_variable_or_With_block_variable_not_set = 91,

        [Description("For loop not initialized (92)")]
        For_loop_not_initialized = 92,

        [Description("Invalid pattern string (93)")]
        Invalid_pattern_string = 93,

        /// <summary>
        /// Null keeps its capital in the name because the message text capitalizes it.
        /// </summary>
        [Description("Invalid use of Null (94)")]
        Invalid_use_of_Null = 94,

        /// <summary>
        /// The largest low-range gap comes before this member: 95 through 259, or 165 unused
        /// values. Any of those cast from an int is unnamed.
        /// </summary>
        [Description("No timer available (260)")]
        No_timer_available = 260,

        /// <summary>
        /// The semicolon in the message is dropped, so the clause after it joins with a single
        /// underscore. Values 280 through 297 then run without a break.
        /// </summary>
        [Description("DDE channel not fully closed; awaiting response from foreign application (280)")]
        DDE_channel_not_fully_closed_awaiting_response_from_foreign_application = 280,

        [Description("No More DDE channels (281)")]
        No_More_DDE_channels = 281,

        [Description("No foreign application responded to a DDE initiate (282)")]
        No_foreign_application_responded_to_a_DDE_initiate = 282,

        [Description("Multiple applications responded to a DDE initiate (283)")]
        Multiple_applications_responded_to_a_DDE_initiate = 283,

        [Description("DDE channel locked (284)")]
        DDE_channel_locked = 284,

        /// <summary>
        /// The apostrophe in won't becomes an underscore here (won_t), unlike Cant above. A name
        /// search for a message containing an apostrophe should try both spellings.
        /// </summary>
        [Description("Foreign application won't perform DDE method or operation (285)")]
        Foreign_application_won_t_perform_DDE_method_or_operation = 285,

        [Description("Timeout while waiting for DDE response (286)")]
        Timeout_while_waiting_for_DDE_response = 286,

        [Description("User pressed Escape key during DDE operation (287)")]
        User_pressed_Escape_key_during_DDE_operation = 287,

        [Description("Destination is busy (288)")]
        Destination_is_busy = 288,

        [Description("Data not provided in DDE operation (289)")]
        Data_not_provided_in_DDE_operation = 289,

        [Description("Data in wrong format (290)")]
        Data_in_wrong_format = 290,

        [Description("Foreign application quit (291)")]
        Foreign_application_quit = 291,

        [Description("DDE conversation closed or changed (292)")]
        DDE_conversation_closed_or_changed = 292,

        [Description("DDE method invoked with no channel open (293)")]
        DDE_method_invoked_with_no_channel_open = 293,

        [Description("Invalid DDE Link format (294)")]
        Invalid_DDE_Link_format = 294,

        [Description("Message queue filled; DDE message lost (295)")]
        Message_queue_filled_DDE_message_lost = 295,

        [Description("PasteLink already performed on this control (296)")]
        PasteLink_already_performed_on_this_control = 296,

        /// <summary>
        /// The message text itself spells Cant with no apostrophe, so the name follows it directly.
        /// The semicolon is dropped as before.
        /// </summary>
        [Description("Cant set LinkMode; invalid Link Topic (297)")]
        Cant_set_LinkMode_invalid_Link_Topic = 297,

        /// <summary>
        /// This message already contains its number once in the text, so the name carries Error_298
        /// and the parenthesized code appears twice in the description.
        /// </summary>
        [Description("System DLL 'dll'' could not be loaded (Error 298) (298)")]
        System_DLL_dll_could_not_be_loaded_Error_298 = 298,

        /// <summary>
        /// The lowercase 'item' in the quotes is literal attribute text. Nothing in this enum
        /// substitutes a real device name into it, so anything reading the description gets the
        /// placeholder word.
        /// </summary>
        [Description("Can't use character device names in file names: 'item' (320)")]
        Cant_use_character_device_names_in_file_names_item = 320,

        /// <summary>
        /// Invalid_file_format_3182 later has the same words with a trailing period, so that member
        /// takes the suffix and this one keeps the short name. Values 299 through 319 are skipped
        /// before 320.
        /// </summary>
        [Description("Invalid file format (321)")]
        Invalid_file_format = 321,

        [Description("Invalid format in resource file (325)")]
        Invalid_format_in_resource_file = 325,

        /// <summary>
        /// Here the placeholder word item is not quoted, yet it still appears in the name as a
        /// plain word, the same as the quoted case above.
        /// </summary>
        [Description("Resource with identifier item not found (326)")]
        Resource_with_identifier_item_not_found = 326,

        /// <summary>
        /// Values 327 through 334 are unused, then 335 through 338 form a run of registry and
        /// object-server members.
        /// </summary>
        [Description("Could not access system registry (335)")]
        Could_not_access_system_registry = 335,

        [Description("Object server not correctly registered (336)")]
        Object_server_not_correctly_registered = 336,

        [Description("Object server not found (337)")]
        Object_server_not_found = 337,

        [Description("Object server did not correctly run (338)")]
        Object_server_did_not_correctly_run = 338,

        /// <summary>
        /// Value 339 is skipped. The apostrophe in doesn't becomes an underscore (doesn_t),
        /// matching the won_t pattern rather than Cant.
        /// </summary>
        [Description("Control array element item doesn't exist (340)")]
        Control_array_element_item_doesn_t_exist = 340,

        [Description("Invalid control array index (341)")]
        Invalid_control_array_index = 341,

        /// <summary>
        /// The placeholder 'item' again stays literal. Values 340 through 345 run consecutively.
        /// </summary>
        [Description("Not enough room to allocate control array 'item' (342)")]
        Not_enough_room_to_allocate_control_array_item = 342,

        [Description("Object not an array (343)")]
        Object_not_an_array = 343,

        [Description("Must specify index for object array (344)")]
        Must_specify_index_for_object_array = 344,

        [Description("Reached limit: cannot create any more controls for this form (345)")]
        Reached_limit_cannot_create_any_more_controls_for_this_form = 345,

        /// <summary>
        /// Fourteen values, 346 through 359, are unused. The members from 360 to 366 cover loading
        /// and unloading.
        /// </summary>
        [Description("Object already loaded (360)")]
        Object_already_loaded = 360,

        [Description("Can't load or unload this object (361)")]
        Cant_load_or_unload_this_object = 361,

        [Description("Can't unload controls created at design time (362)")]
        Cant_unload_controls_created_at_design_time = 362,

        [Description("Custom control 'item' not found (363)")]
        Custom_control_item_not_found = 363,

        [Description("Object was unloaded (364)")]
        Object_was_unloaded = 364,

        [Description("Unable to unload within this context (365)")]
        Unable_to_unload_within_this_context = 365,

        [Description("No MDI form available to load (366)")]
        No_MDI_form_available_to_load = 366,

        /// <summary>
        /// Invalid_property_value_3271 repeats this text with a trailing period, so the later one
        /// takes the suffix. Values 367 through 379 are unused before this member.
        /// </summary>
        [Description("Invalid property value (380)")]
        Invalid_property_value = 380,

        [Description("Invalid property array index (381)")]
        Invalid_property_array_index = 381,

        /// <summary>
        /// Member names that begin with Item_ come from a quoted placeholder at the start of the
        /// message. They are different from the member named just Item, whose value is 3261.
        /// </summary>
        [Description("'Item' property cannot be set at run time (382)")]
        Item_property_cannot_be_set_at_run_time = 382,

        [Description("'Item' property is read-only (383)")]
        Item_property_is_read_only = 383,

        [Description("A form cant be moved or sized while minimized or maximized (384)")]
        A_form_cant_be_moved_or_sized_while_minimized_or_maximized = 384,

        [Description("Must specify index when using property array (385)")]
        Must_specify_index_when_using_property_array = 385,

        [Description("'Item' property not available at run time (386)")]
        Item_property_not_available_at_run_time = 386,

        [Description("'Item' property can't be set on this control (387)")]
        Item_property_cant_be_set_on_this_control = 387,

        [Description("Can't set Visible property from a parent menu (388)")]
        Cant_set_Visible_property_from_a_parent_menu = 388,

        /// <summary>
        /// Values 380 through 391 are consecutive, but 392 is then skipped, so the next member is
        /// 393.
        /// </summary>
        [Description("Invalid key (389)")]
        Invalid_key = 389,

        [Description("No Defined Value (390)")]
        No_Defined_Value = 390,

        [Description("Name not available (391)")]
        Name_not_available = 391,

        /// <summary>
        /// Because 392 has no member, (Vb6ErrorCodes)392 has ToString "392", and GetField("392")
        /// finds no field to read a description from.
        /// </summary>
        [Description("'Item' property cannot be read at run time (393)")]
        Item_property_cannot_be_read_at_run_time = 393,

        [Description("'Item' property is write-only (394)")]
        Item_property_is_write_only = 394,

        [Description("Cant use separator bar as menu name (395)")]
        Cant_use_separator_bar_as_menu_name = 395,

        [Description("'Item' property cannot be set within a page (396)")]
        Item_property_cannot_be_set_within_a_page = 396,

        /// <summary>
        /// Values 393 through 397 are consecutive. Values 398 and 399 are unused before the
        /// modal-form members that start at 400.
        /// </summary>
        [Description("Cant set Visible property for top level menus while they are merged (397)")]
        Cant_set_Visible_property_for_top_level_menus_while_they_are_merged = 397,

        /// <summary>
        /// The semicolon and apostrophe are both dropped, so displayed; can't becomes
        /// displayed_cant.
        /// </summary>
        [Description("Form already displayed; can't show modally (400)")]
        Form_already_displayed_cant_show_modally = 400,

        /// <summary>
        /// The hyphen in non-modal becomes an underscore, the same as a space.
        /// </summary>
        [Description("Can't show non-modal form when modal form is displayed (401)")]
        Cant_show_non_modal_form_when_modal_form_is_displayed = 401,

        [Description("Must close or hide topmost modal form first (402)")]
        Must_close_or_hide_topmost_modal_form_first = 402,

        [Description("MDI forms cannot be shown modally (403)")]
        MDI_forms_cannot_be_shown_modally = 403,

        [Description("MDI child forms cannot be shown modally (404)")]
        MDI_child_forms_cannot_be_shown_modally = 404,

        /// <summary>
        /// Fourteen values, 405 through 418, are unused before this member. After it, 420 to 422
        /// are also unused.
        /// </summary>
        [Description("Permission to use object denied (419)")]
        Permission_to_use_object_denied = 419,

        [Description("Property or method not found (423)")]
        Property_or_method_not_found = 423,

        /// <summary>
        /// Value 425 is skipped after this member, so the next one is 426.
        /// </summary>
        [Description("Object required (424)")]
        Object_required = 424,

        [Description("Only one MDI Form allowed (426)")]
        Only_one_MDI_Form_allowed = 426,

        [Description("Invalid object type; Menu control required (427)")]
        Invalid_object_type_Menu_control_required = 427,

        [Description("Popup menu must have at least one submenu (428)")]
        Popup_menu_must_have_at_least_one_submenu = 428,

        [Description("OLE Automation server cannot create object (429)")]
        OLE_Automation_server_cannot_create_object = 429,

        /// <summary>
        /// The message text itself reads doesnt without an apostrophe, so the name matches it.
        /// Values 426 through 430 are consecutive.
        /// </summary>
        [Description("Class doesnt support OLE Automation (430)")]
        Class_doesnt_support_OLE_Automation = 430,

        /// <summary>
        /// Value 431 is skipped before this member, and 433 through 437 are skipped after it.
        /// </summary>
        [Description("File name or class name not found during OLE Automation operation (432)")]
        File_name_or_class_name_not_found_during_OLE_Automation_operation = 432,

        /// <summary>
        /// doesn_t follows the apostrophe-to-underscore pattern. The next three members that start
        /// with Object_doesn_t are 445 to 447, after 439, 441, 442 and 444 are skipped.
        /// </summary>
        [Description("Object doesn't support this property or method (438)")]
        Object_doesn_t_support_this_property_or_method = 438,

        [Description("OLE Automation error (440)")]
        OLE_Automation_error = 440,

        [Description("OLE Automation object does not have a default value (443)")]
        OLE_Automation_object_does_not_have_a_default_value = 443,

        [Description("Object doesn't support this action (445)")]
        Object_doesn_t_support_this_action = 445,

        [Description("Object doesn't support named arguments (446)")]
        Object_doesn_t_support_named_arguments = 446,

        [Description("Object doesn't support current locale setting (447)")]
        Object_doesn_t_support_current_locale_setting = 447,

        [Description("Named argument not found (448)")]
        Named_argument_not_found = 448,

        /// <summary>
        /// Values 445 through 453 form an unbroken run of argument and object members.
        /// </summary>
        [Description("Argument not optional (449)")]
        Argument_not_optional = 449,

        [Description("Wrong number of arguments (450)")]
        Wrong_number_of_arguments = 450,

        [Description("Object not a collection (451)")]
        Object_not_a_collection = 451,

        [Description("Invalid ordinal (452)")]
        Invalid_ordinal = 452,

        [Description("Specified DLL function not found (453)")]
        Specified_DLL_function_not_found = 453,

        /// <summary>
        /// Values 454 and 455 are unused before this member.
        /// </summary>
        [Description("Get and Put cannot be used with arrays in Variants (456)")]
        Get_and_Put_cannot_be_used_with_arrays_in_Variants = 456,

        /// <summary>
        /// This is the longest name so far without a placeholder; the whole sentence becomes the
        /// identifier. Values 456 and 457 are consecutive.
        /// </summary>
        [Description("This key is already associated with an element of this collection (457)")]
        This_key_is_already_associated_with_an_element_of_this_collection = 457,

        /// <summary>
        /// Values 458 and 459 are skipped before the two clipboard-format members at 460 and 461.
        /// </summary>
        [Description("Invalid Clipboard format (460)")]
        Invalid_Clipboard_format = 460,

        [Description("Specified format doesnt match format of data (461)")]
        Specified_format_doesnt_match_format_of_data = 461,

        /// <summary>
        /// Eighteen values, 462 through 479, are unused before this member. Values 480 through 485
        /// then run together.
        /// </summary>
        [Description("Can't create AutoRedraw image (480)")]
        Cant_create_AutoRedraw_image = 480,

        [Description("Invalid picture (481)")]
        Invalid_picture = 481,

        [Description("Printer error (482)")]
        Printer_error = 482,

        [Description("Printer driver does not support specified property (483)")]
        Printer_driver_does_not_support_specified_property = 483,

        /// <summary>
        /// The full stop inside the message is dropped, so the second sentence joins with a single
        /// underscore as system_Make.
        /// </summary>
        [Description("Problem getting printer information from the system. Make sure the printer is set up correctly (484)")]
        Problem_getting_printer_information_from_the_system_Make_sure_the_printer_is_set_up_correctly = 484,

        [Description("Invalid picture type (485)")]
        Invalid_picture_type = 485,

        /// <summary>
        /// Thirty-four values, 486 through 519, are unused. Only 520 and 521 follow, and they are
        /// the last members below 2000.
        /// </summary>
        [Description("Cant empty Clipboard (520)")]
        Cant_empty_Clipboard = 520,

        [Description("Cant open Clipboard (521)")]
        Cant_open_Clipboard = 521,

        /// <summary>
        /// The biggest gap in the enum comes before this member: 522 through 2054, or 1533 unused
        /// values. The message's ": ." is dropped from the name.
        /// </summary>
        [Description("Expression not valid: . (2055)")]
        Expression_not_valid = 2055,

        /// <summary>
        /// The double space in the message still gives one underscore, so any run of spaces or
        /// punctuation turns into a single separator in most names.
        /// </summary>
        [Description("Can't change the data type or field size of this field.  It is part of one or more relationships. (2390)")]
        Cant_change_the_data_type_or_field_size_of_this_field_It_is_part_of_one_or_more_relationships = 2390,

        /// <summary>
        /// Values 2420 through 2439 form a continuous block. Several texts repeat inside it, so
        /// suffixes appear often here.
        /// </summary>
        [Description("Syntax error in number. (2420)")]
        Syntax_error_in_number = 2420,

        [Description("Syntax error in date. (2421)")]
        Syntax_error_in_date = 2421,

        [Description("Syntax error in string. (2422)")]
        Syntax_error_in_string = 2422,

        /// <summary>
        /// Punctuation that would otherwise vanish is spelled out: '.' becomes DOT, '!' becomes
        /// BANG and '()' becomes PAREN. The _2423 suffix separates this member from
        /// Invalid_use_of_DOT_BANG_or_PAREN_2447, which has the same text.
        /// </summary>
        [Description("Invalid use of '.', '!', or '()'. (2423)")]
        Invalid_use_of_DOT_BANG_or_PAREN_2423 = 2423,

        [Description("Unknown name. (2424)")]
        Unknown_name = 2424,

        [Description("Unknown function name. (2425)")]
        Unknown_function_name = 2425,

        [Description("Function isn't available in expressions. (2426)")]
        Function_isnt_available_in_expressions = 2426,

        [Description("Object has no value. (2427)")]
        Object_has_no_value = 2427,

        [Description("Invalid arguments used with domain function (2428)")]
        Invalid_arguments_used_with_domain_function = 2428,

        /// <summary>
        /// The bare () in the message becomes PAREN, the same token used for '()' above.
        /// </summary>
        [Description("In operator without () (2429)")]
        In_operator_without_PAREN = 2429,

        [Description("Between operator without And (2430)")]
        Between_operator_without_And = 2430,

        /// <summary>
        /// Syntax_error_missing_operator_2434 has the same message, so both carry their value as a
        /// suffix. (Vb6ErrorCodes)2431 and (Vb6ErrorCodes)2434 are still distinct members.
        /// </summary>
        [Description("Syntax error (missing operator). (2431)")]
        Syntax_error_missing_operator_2431 = 2431,

        [Description("Syntax error (comma). (2432)")]
        Syntax_error_comma = 2432,

        /// <summary>
        /// Syntax_error_2438 repeats this message, so each member is suffixed with its own number.
        /// Any code that looks up by text alone cannot tell these two apart, while lookups by value
        /// can.
        /// </summary>
        [Description("Syntax error. (2433)")]
        Syntax_error_2433 = 2433,

        [Description("Syntax error (missing operator). (2434)")]
        Syntax_error_missing_operator_2434 = 2434,

        /// <summary>
        /// A lone closing parenthesis also becomes PAREN. So PAREN in a name does not say whether
        /// the text had '(' , ')' or '()'.
        /// </summary>
        [Description("Extra ). (2435)")]
        Extra_PAREN = 2435,

        /// <summary>
        /// The closing square bracket becomes BRACKET, and ', or Item' keeps the placeholder as an
        /// ordinary word.
        /// </summary>
        [Description("Missing ), ], or Item. (2436)")]
        Missing_PAREN_BRACKET_or_Item = 2436,

        [Description("Invalid use of vertical bars. (2437)")]
        Invalid_use_of_vertical_bars = 2437,

        [Description("Syntax error. (2438)")]
        Syntax_error_2438 = 2438,

        [Description("Wrong number of arguments used with function. (2439)")]
        Wrong_number_of_arguments_used_with_function = 2439,

        /// <summary>
        /// Values 2440 and 2441 are unused before this member.
        /// </summary>
        [Description("Invalid use of parentheses. (2442)")]
        Invalid_use_of_parentheses = 2442,

        [Description("Invalid use of Is operator. (2443)")]
        Invalid_use_of_Is_operator = 2443,

        /// <summary>
        /// Value 2444 is skipped. The _2445 suffix pairs with Expression_Too_Complex_16, whose text
        /// differs only in case and the trailing period.
        /// </summary>
        [Description("Expression too complex. (2445)")]
        Expression_too_complex_2445 = 2445,

        [Description("Out of memory during calculation. (2446)")]
        Out_of_memory_during_calculation = 2446,

        /// <summary>
        /// This is the second member with the DOT_BANG_or_PAREN text; its suffix 2447 matches its
        /// value, like _2423.
        /// </summary>
        [Description("Invalid use of '.', '!', or '()'. (2447)")]
        Invalid_use_of_DOT_BANG_or_PAREN_2447 = 2447,

        [Description("Can't set value. (2448)")]
        Cant_set_value = 2448,

        [Description("Invalid method in expression. (2449)")]
        Invalid_method_in_expression = 2449,

        [Description("Invalid reference to form 'Item'. (2450)")]
        Invalid_reference_to_form_Item = 2450,

        [Description("Invalid reference to report 'Item'. (2451)")]
        Invalid_reference_to_report_Item = 2451,

        [Description("Invalid reference to Parent property. (2452)")]
        Invalid_reference_to_Parent_property = 2452,

        [Description("Invalid reference to control 'Item'. (2453)")]
        Invalid_reference_to_control_Item = 2453,

        /// <summary>
        /// The '!' in '!Item' becomes BANG with no underscore before Item, because there is no
        /// space between them in the message.
        /// </summary>
        [Description("Invalid reference to '!Item'. (2454)")]
        Invalid_reference_to_BANGItem = 2454,

        [Description("Invalid reference to property 'Item'. (2455)")]
        Invalid_reference_to_property_Item = 2455,

        [Description("Invalid form number reference. (2456)")]
        Invalid_form_number_reference = 2456,

        [Description("Invalid report number reference. (2457)")]
        Invalid_report_number_reference = 2457,

        [Description("Invalid control number reference. (2458)")]
        Invalid_control_number_reference = 2458,

        [Description("Can't refer to Parent property in Design view. (2459)")]
        Cant_refer_to_Parent_property_in_Design_view = 2459,

        [Description("Can't refer to Dynaset property in Design view. (2460)")]
        Cant_refer_to_Dynaset_property_in_Design_view = 2460,

        [Description("Invalid section reference. (2461)")]
        Invalid_section_reference = 2461,

        [Description("Invalid section number reference. (2462)")]
        Invalid_section_number_reference = 2462,

        [Description("Invalid group level reference. (2463)")]
        Invalid_group_level_reference = 2463,

        [Description("Invalid group level number reference. (2464)")]
        Invalid_group_level_number_reference = 2464,

        /// <summary>
        /// Values 2450 through 2477 form one continuous run, mostly invalid-reference members with
        /// a quoted placeholder.
        /// </summary>
        [Description("Invalid reference to field 'Item'. (2465)")]
        Invalid_reference_to_field_Item = 2465,

        [Description("Invalid reference to Dynaset property. (2466)")]
        Invalid_reference_to_Dynaset_property = 2466,

        [Description("Object referred to in expression no longer exists. (2467)")]
        Object_referred_to_in_expression_no_longer_exists = 2467,

        /// <summary>
        /// The commas separating the three function names are dropped. The names stay capitalized
        /// as in the text.
        /// </summary>
        [Description("Invalid argument used with DatePart, DateAdd or DateDiff function. (2468)")]
        Invalid_argument_used_with_DatePart_DateAdd_or_DateDiff_function = 2468,

        /// <summary>
        /// Numbered placeholders Item1 and Item2 mark two separate slots in the message. The
        /// attribute holds them as literal text, and nothing in this file fills them in.
        /// </summary>
        [Description("Item1 in validation rule: 'Item2'. (2469)")]
        Item1_in_validation_rule_Item2 = 2469,

        [Description("Item in validation rule. (2470)")]
        Item_in_validation_rule = 2470,

        [Description("Item in query. (2471)")]
        Item_in_query = 2471,

        [Description("Item in linked master field. (2472)")]
        Item_in_linked_master_field = 2472,

        /// <summary>
        /// Same two-slot pattern as Item1_in_validation_rule_Item2. In each name, the placeholder
        /// order follows the order of the words in the message.
        /// </summary>
        [Description("Item1 in 'Item2' expression. (2473)")]
        Item1_in_Item2_expression = 2473,

        [Description("No control is active. (2474)")]
        No_control_is_active = 2474,

        [Description("No form is active. (2475)")]
        No_form_is_active = 2475,

        [Description("No report is active. (2476)")]
        No_report_is_active = 2476,

        /// <summary>
        /// This is the last member below 3000: values 2478 through 2999 are unused.
        /// </summary>
        [Description("Invalid subclass 'Item' referred to in TypeOf function. (2477)")]
        Invalid_subclass_Item_referred_to_in_TypeOf_function = 2477,

        // Database errors (3000-3999)
        [Description("Reserved error (Item); there is no message for this error. (3000)")]
        Reserved_error_Item_there_is_no_message_for_this_error = 3000,

        /// <summary>
        /// From 3000 up, almost every value through 3623 is taken except scattered gaps, so most
        /// casts in this range give a named member. 3001 and 3000 are consecutive.
        /// </summary>
        [Description("Invalid argument. (3001)")]
        Invalid_argument = 3001,

        [Description("Couldn't start session. (3002)")]
        Couldnt_start_session = 3002,

        [Description("Couldn't start transaction; too many transactions already nested. (3003)")]
        Couldnt_start_transaction_too_many_transactions_already_nested = 3003,

        [Description("Couldn't find database 'Item'. (3004)")]
        Couldnt_find_database_Item = 3004,

        [Description("'Item' isn't a valid database name. (3005)")]
        Item_isnt_a_valid_database_name = 3005,

        [Description("Database 'Item' is exclusively locked. (3006)")]
        Database_Item_is_exclusively_locked = 3006,

        [Description("Couldn't open database 'Item'. (3007)")]
        Couldnt_open_database_Item = 3007,

        [Description("Table 'Item' is exclusively locked. (3008)")]
        Table_Item_is_exclusively_locked = 3008,

        /// <summary>
        /// Couldnt_lock_table_Item_currently_in_use_3211 has the same message, so both members
        /// carry their value as a suffix.
        /// </summary>
        [Description("Couldn't lock table 'Item'; currently in use. (3009)")]
        Couldnt_lock_table_Item_currently_in_use_3009 = 3009,

        [Description("Table 'Item' already exists. (3010)")]
        Table_Item_already_exists = 3010,

        [Description("Couldn't find object 'Item'. (3011)")]
        Couldnt_find_object_Item = 3011,

        [Description("Object 'Item' already exists. (3012)")]
        Object_Item_already_exists = 3012,

        [Description("Couldn't rename installable ISAM file. (3013)")]
        Couldnt_rename_installable_ISAM_file = 3013,

        [Description("Can't open any more tables. (3014)")]
        Cant_open_any_more_tables = 3014,

        /// <summary>
        /// The leading quote seen in similar placeholder names is absent from this description; the
        /// name starts with Item_ anyway.
        /// </summary>
        [Description("Item' isn't an index in this table. (3015)")]
        Item_isnt_an_index_in_this_table = 3015,

        [Description("Field won't fit in record. (3016)")]
        Field_won_t_fit_in_record = 3016,

        [Description("Field length is too long. (3017)")]
        Field_length_is_too_long = 3017,

        [Description("Couldn't find field 'Item'. (3018)")]
        Couldnt_find_field_Item = 3018,

        [Description("Operation invalid without a current index. (3019)")]
        Operation_invalid_without_a_current_index = 3019,

        [Description("Update without AddNew or Edit. (3020)")]
        Update_without_AddNew_or_Edit = 3020,

        [Description("No current record. (3021)")]
        No_current_record = 3021,

        /// <summary>
        /// The semicolon in the message is dropped, so key; index becomes key_index.
        /// </summary>
        [Description("Can't have duplicate key; index changes were unsuccessful. (3022)")]
        Cant_have_duplicate_key_index_changes_were_unsuccessful = 3022,

        [Description("AddNew or Edit already used. (3023)")]
        AddNew_or_Edit_already_used = 3023,

        [Description("Couldn't find file 'Item'. (3024)")]
        Couldnt_find_file_Item = 3024,

        [Description("Can't open any more files. (3025)")]
        Cant_open_any_more_files = 3025,

        [Description("Not enough space on disk. (3026)")]
        Not_enough_space_on_disk = 3026,

        [Description("Couldn't update; database is read-only. (3027)")]
        Couldnt_update_database_is_read_only = 3027,

        /// <summary>
        /// The dot in the file name becomes an underscore (SYSTEM_MDW). DOT is used only where a
        /// period stands alone as a symbol in the message.
        /// </summary>
        [Description("Couldn't initialize data access because file 'SYSTEM.MDW' couldn't be opened. (3028)")]
        Couldnt_initialize_data_access_because_file_SYSTEM_MDW_Couldnt_be_opened = 3028,

        [Description("Not a valid account name or password. (3029)")]
        Not_a_valid_account_name_or_password = 3029,

        [Description("'Item' isn't a valid account name. (3030)")]
        Item_isnt_a_valid_account_name = 3030,

        [Description("Not a valid password. (3031)")]
        Not_a_valid_password = 3031,

        [Description("Can't perform this operation. (3032)")]
        Cant_perform_this_operation = 3032,

        [Description("No permission for 'Item'. (3033)")]
        No_permission_for_Item = 3033,

        /// <summary>
        /// Value 3035 is skipped after this member, so (Vb6ErrorCodes)3035 has no name.
        /// </summary>
        [Description("Commit or Rollback without BeginTrans. (3034)")]
        Commit_or_Rollback_without_BeginTrans = 3034,

        [Description("Database has reached maximum size. (3036)")]
        Database_has_reached_maximum_size = 3036,

        [Description("Can't open any more tables or queries. (3037)")]
        Cant_open_any_more_tables_or_queries = 3037,

        /// <summary>
        /// Value 3038 is unused before this member.
        /// </summary>
        [Description("Couldn't create index; too many indexes already defined. (3039)")]
        Couldnt_create_index_too_many_indexes_already_defined = 3039,

        [Description("Disk I/O error during read. (3040)")]
        Disk_I_O_error_during_read = 3040,

        [Description("Incompatible database version. (3041)")]
        Incompatible_database_version = 3041,

        /// <summary>
        /// The hyphen in the drive-system name becomes an underscore, like any other separator.
        /// </summary>
        [Description("Out of MS-DOS file handles. (3042)")]
        Out_of_MS_DOS_file_handles = 3042,

        [Description("Disk or network error. (3043)")]
        Disk_or_network_error = 3043,

        [Description("'Item' isn't a valid path. (3044)")]
        Item_isnt_a_valid_path = 3044,

        [Description("Couldn't use 'Item'; file already in use. (3045)")]
        Couldnt_use_Item_file_already_in_use = 3045,

        [Description("Couldn't save; currently locked by another user. (3046)")]
        Couldnt_save_currently_locked_by_another_user = 3046,

        [Description("Record is too large. (3047)")]
        Record_is_too_large = 3047,

        [Description("Can't open any more databases. (3048)")]
        Cant_open_any_more_databases = 3048,

        [Description("Can't open database . File is corrupt or not a Microsoft Jet database. (3049)")]
        Cant_open_database_File_is_corrupt_or_not_a_Microsoft_Jet_database = 3049,

        /// <summary>
        /// The dot in the executable name becomes an underscore, and the apostrophe in hasn't
        /// becomes an underscore too.
        /// </summary>
        [Description("Couldn't lock file; SHARE.EXE hasn't been loaded. (3050)")]
        Couldnt_lock_file_SHARE_EXE_hasn_t_been_loaded = 3050,

        /// <summary>
        /// Couldnt_open_file_Item_3176 later has identical text, so both take their value as a
        /// suffix.
        /// </summary>
        [Description("Couldn't open file 'Item'. (3051)")]
        Couldnt_open_file_Item_3051 = 3051,

        /// <summary>
        /// The whole two-sentence message, including the advice, becomes the identifier; the double
        /// space gives one underscore.
        /// </summary>
        [Description("MS-DOS file sharing lock count exceeded.  You need to increase the number of locks installed with SHARE.EXE. (3052)")]
        MS_DOS_file_sharing_lock_count_exceeded_You_need_to_increase_the_number_of_locks_installed_with_SHARE_EXE = 3052,

        [Description("Too many client tasks. (3053)")]
        Too_many_client_tasks = 3053,

        [Description("Too many Memo or Long Binary fields. (3054)")]
        Too_many_Memo_or_Long_Binary_fields = 3054,

        [Description("Not a valid file name. (3055)")]
        Not_a_valid_file_name = 3055,

        [Description("Couldn't repair this database. (3056)")]
        Couldnt_repair_this_database = 3056,

        [Description("Operation not supported on attached tables. (3057)")]
        Operation_not_supported_on_attached_tables = 3057,

        [Description("Can't have Null value in index. (3058)")]
        Cant_have_Null_value_in_index = 3058,

        [Description("Operation canceled by user. (3059)")]
        Operation_canceled_by_user = 3059,

        [Description("Wrong data type for parameter 'Item'. (3060)")]
        Wrong_data_type_for_parameter_Item = 3060,

        /// <summary>
        /// Item1 and Item2 stand for two counts in the message. They stay literal placeholders in
        /// the attribute.
        /// </summary>
        [Description("Item1 parameters were expected, but only Item2 were supplied. (3061)")]
        Item1_parameters_were_expected_but_only_Item2_were_supplied = 3061,

        [Description("Duplicate output alias 'Item'. (3062)")]
        Duplicate_output_alias_Item = 3062,

        [Description("Duplicate output destination 'Item'. (3063)")]
        Duplicate_output_destination_Item = 3063,

        [Description("Can't open action query 'Item'. (3064)")]
        Cant_open_action_query_Item = 3064,

        [Description("Can't execute a non-action query. (3065)")]
        Cant_execute_a_non_action_query = 3065,

        [Description("Query must have at least one output field. (3066)")]
        Query_must_have_at_least_one_output_field = 3066,

        [Description("Query input must contain at least one table or query. (3067)")]
        Query_input_must_contain_at_least_one_table_or_query = 3067,

        [Description("Not a valid alias name. (3068)")]
        Not_a_valid_alias_name = 3068,

        [Description("Can't have action query 'Item' as an input. (3069)")]
        Cant_have_action_query_Item_as_an_input = 3069,

        [Description("Can't bind name 'Item'. (3070)")]
        Cant_bind_name_Item = 3070,

        [Description("Can't evaluate expression. (3071)")]
        Cant_evaluate_expression = 3071,

        /// <summary>
        /// Value 3072 is unused before this member.
        /// </summary>
        [Description("Operation must use an updatable query. (3073)")]
        Operation_must_use_an_updatable_query = 3073,

        [Description("Can't repeat table name 'Item' in FROM clause. (3074)")]
        Cant_repeat_table_name_Item_in_FROM_clause = 3074,

        /// <summary>
        /// The two placeholders appear in the name in the same order as in the message.
        /// </summary>
        [Description("Item1 in query expression 'Item2'. (3075)")]
        Item1_in_query_expression_Item2 = 3075,

        [Description("Item in criteria expression. (3076)")]
        Item_in_criteria_expression = 3076,

        [Description("Item in expression. (3077)")]
        Item_in_expression = 3077,

        [Description("Couldn't find input table or query 'Item'. (3078)")]
        Couldnt_find_input_table_or_query_Item = 3078,

        [Description("Ambiguous field reference 'Item'. (3079)")]
        Ambiguous_field_reference_Item = 3079,

        [Description("Joined table 'Item' not listed in FROM clause. (3080)")]
        Joined_table_Item_not_listed_in_FROM_clause = 3080,

        /// <summary>
        /// The parenthesized (Item) in the message is left out of this name, while
        /// HAVING_clause_Item_without_grouping_or_aggregation keeps its placeholder. So the
        /// description is the reliable place to see whether a slot exists.
        /// </summary>
        [Description("Can't join more than one table with the same name (Item). (3081)")]
        Cant_join_more_than_one_table_with_the_same_name = 3081,

        [Description("JOIN operation 'Item' refers to a non-joined table. (3082)")]
        JOIN_operation_Item_refers_to_a_non_joined_table = 3082,

        [Description("Can't use internal report query. (3083)")]
        Cant_use_internal_report_query = 3083,

        [Description("Can't insert into action query. (3084)")]
        Cant_insert_into_action_query = 3084,

        [Description("Undefined function 'Item' in expression. (3085)")]
        Undefined_function_Item_in_expression = 3085,

        [Description("Couldn't delete from specified tables. (3086)")]
        Couldnt_delete_from_specified_tables = 3086,

        [Description("Too many expressions in GROUP BY clause. (3087)")]
        Too_many_expressions_in_GROUP_BY_clause = 3087,

        [Description("Too many expressions in ORDER BY clause. (3088)")]
        Too_many_expressions_in_ORDER_BY_clause = 3088,

        [Description("Too many expressions in DISTINCT output. (3089)")]
        Too_many_expressions_in_DISTINCT_output = 3089,

        [Description("Resultant table may not have more than one Counter field. (3090)")]
        Resultant_table_may_not_have_more_than_one_Counter_field = 3090,

        /// <summary>
        /// Here the parenthesized placeholder is kept as _Item_ in the name, unlike the JOIN member
        /// above.
        /// </summary>
        [Description("HAVING clause (Item) without grouping or aggregation. (3091)")]
        HAVING_clause_Item_without_grouping_or_aggregation = 3091,

        [Description("Can't use HAVING clause in TRANSFORM statement. (3092)")]
        Cant_use_HAVING_clause_in_TRANSFORM_statement = 3092,

        [Description("ORDER BY clause (Item) conflicts with DISTINCT. (3093)")]
        ORDER_BY_clause_Item_conflicts_with_DISTINCT = 3093,

        [Description("ORDER BY clause (Item) conflicts with GROUP BY clause. (3094)")]
        ORDER_BY_clause_Item_conflicts_with_GROUP_BY_clause = 3094,

        /// <summary>
        /// Members 3095 through 3099 drop the parenthesized (Item) from their names, although each
        /// message still contains it.
        /// </summary>
        [Description("Can't have aggregate function in expression (Item). (3095)")]
        Cant_have_aggregate_function_in_expression = 3095,

        [Description("Can't have aggregate function in WHERE clause (Item). (3096)")]
        Cant_have_aggregate_function_in_WHERE_clause = 3096,

        [Description("Can't have aggregate function in ORDER BY clause (Item). (3097)")]
        Cant_have_aggregate_function_in_ORDER_BY_clause = 3097,

        [Description("Can't have aggregate function in GROUP BY clause (Item). (3098)")]
        Cant_have_aggregate_function_in_GROUP_BY_clause = 3098,

        [Description("Can't have aggregate function in JOIN operation (Item). (3099)")]
        Cant_have_aggregate_function_in_JOIN_operation = 3099,

        /// <summary>
        /// Values 3073 through 3194 have no gap, so every int in that range casts to a named
        /// member.
        /// </summary>
        [Description("Can't set field 'Item' in join key to Null. (3100)")]
        Cant_set_field_Item_in_join_key_to_Null = 3100,

        [Description("Join is broken by value(s) in fields 'Item'. (3101)")]
        Join_is_broken_by_values_in_fields_Item = 3101,

        [Description("Circular reference caused by 'Item'. (3102)")]
        Circular_reference_caused_by_Item = 3102,

        /// <summary>
        /// The apostrophe in definition's becomes an underscore (definition_s).
        /// </summary>
        [Description("Circular reference caused by alias 'Item' in query definition's SELECT list. (3103)")]
        Circular_reference_caused_by_alias_Item_in_query_definition_s_SELECT_list = 3103,

        [Description("Can't specify Fixed Column Heading 'Item' in a crosstab query more than once. (3104)")]
        Cant_specify_Fixed_Column_Heading_Item_in_a_crosstab_query_more_than_once = 3104,

        /// <summary>
        /// The parenthesized (Item) is dropped from this name and from
        /// Missing_destination_field_name_in_UPDATE_statement.
        /// </summary>
        [Description("Missing destination field name in SELECT INTO statement (Item). (3105)")]
        Missing_destination_field_name_in_SELECT_INTO_statement = 3105,

        [Description("Missing destination field name in UPDATE statement (Item). (3106)")]
        Missing_destination_field_name_in_UPDATE_statement = 3106,

        [Description("Couldn't insert; no insert permission for table or query 'Item'. (3107)")]
        Couldnt_insert_no_insert_permission_for_table_or_query_Item = 3107,

        /// <summary>
        /// The message ends with 'on .' and no placeholder word, so the name ends at _on.
        /// </summary>
        [Description("Record(s) can't be edited; no Update Data permission on . (3108)")]
        Records_cant_be_edited_no_Update_Data_permission_on = 3108,

        [Description("Couldn't delete; no delete permission for table or query 'Item'. (3109)")]
        Couldnt_delete_no_delete_permission_for_table_or_query_Item = 3109,

        [Description("Couldn't read definitions; no read definitions permission for table or query 'Item'. (3110)")]
        Couldnt_read_definitions_no_read_definitions_permission_for_table_or_query_Item = 3110,

        [Description("Couldn't create; no create permission for table or query 'Item'. (3111)")]
        Couldnt_create_no_create_permission_for_table_or_query_Item = 3111,

        [Description("Couldn't read; no read permission for table or query 'Item'. (3112)")]
        Couldnt_read_no_read_permission_for_table_or_query_Item = 3112,

        [Description("Can't update 'Item'; field not updatable. (3113)")]
        Cant_update_Item_field_not_updatable = 3113,

        /// <summary>
        /// The trailing (Item) in the message is not part of the name; the member is named for the
        /// sentence only.
        /// </summary>
        [Description("Can't include Memo or Long Binary when you select unique values (Item). (3114)")]
        Cant_include_Memo_or_Long_Binary_when_you_select_unique_values = 3114,

        [Description("Can't have Memo or Long Binary in aggregate argument (Item). (3115)")]
        Cant_have_Memo_or_Long_Binary_in_aggregate_argument = 3115,

        [Description("Can't have Memo or Long Binary in criteria (Item) for aggregate function. (3116)")]
        Cant_have_Memo_or_Long_Binary_in_criteria_Item_for_aggregate_function = 3116,

        [Description("Can't sort on Memo or Long Binary (Item). (3117)")]
        Cant_sort_on_Memo_or_Long_Binary = 3117,

        [Description("Can't join on Memo or Long Binary (Item). (3118)")]
        Cant_join_on_Memo_or_Long_Binary = 3118,

        [Description("Can't group on Memo or Long Binary (Item). (3119)")]
        Cant_group_on_Memo_or_Long_Binary = 3119,

        /// <summary>
        /// Cant_group_on_fields_selected_with_Star_3121 has the same words without (Item). Both
        /// names would collide without suffixes, so each carries its value. The '*' becomes Star.
        /// </summary>
        [Description("Can't group on fields selected with '*' (Item). (3120)")]
        Cant_group_on_fields_selected_with_Star_3120 = 3120,

        [Description("Can't group on fields selected with '*'. (3121)")]
        Cant_group_on_fields_selected_with_Star_3121 = 3121,

        [Description("'Item' not part of aggregate function or grouping. (3122)")]
        Item_not_part_of_aggregate_function_or_grouping = 3122,

        /// <summary>
        /// The '*' again becomes Star, capitalized, not underscores.
        /// </summary>
        [Description("Can't use '*' in crosstab query. (3123)")]
        Cant_use_Star_in_crosstab_query = 3123,

        [Description("Can't input from internal report query (Item). (3124)")]
        Cant_input_from_internal_report_query = 3124,

        [Description("'Item' isn't a valid name. (3125)")]
        Item_isnt_a_valid_name = 3125,

        [Description("Invalid bracketing of name 'Item'. (3126)")]
        Invalid_bracketing_of_name_Item = 3126,

        [Description("INSERT INTO statement contains unknown field name 'Item'. (3127)")]
        INSERT_INTO_statement_contains_unknown_field_name_Item = 3127,

        [Description("Must specify tables to delete from. (3128)")]
        Must_specify_tables_to_delete_from = 3128,

        /// <summary>
        /// The quoted keywords and commas in the message collapse into underscore-joined words.
        /// </summary>
        [Description("Invalid SQL statement; expected 'DELETE', 'INSERT', 'PROCEDURE', 'SELECT', or 'UPDATE'. (3129)")]
        Invalid_SQL_statement_expected_DELETE_INSERT_PROCEDURE_SELECT_or_UPDATE = 3129,

        [Description("Syntax error in DELETE statement. (3130)")]
        Syntax_error_in_DELETE_statement = 3130,

        [Description("Syntax error in FROM clause. (3131)")]
        Syntax_error_in_FROM_clause = 3131,

        [Description("Syntax error in GROUP BY clause. (3132)")]
        Syntax_error_in_GROUP_BY_clause = 3132,

        [Description("Syntax error in HAVING clause. (3133)")]
        Syntax_error_in_HAVING_clause = 3133,

        [Description("Syntax error in INSERT statement. (3134)")]
        Syntax_error_in_INSERT_statement = 3134,

        [Description("Syntax error in JOIN operation. (3135)")]
        Syntax_error_in_JOIN_operation = 3135,

        [Description("Syntax error in LEVEL clause. (3136)")]
        Syntax_error_in_LEVEL_clause = 3136,

        /// <summary>
        /// The separator ' (;) ' leaves three underscores, Missing_semicolon___at, because the
        /// parentheses and semicolon each drop out and each leaves its own underscore.
        /// </summary>
        [Description("Missing semicolon (;) at end of SQL statement. (3137)")]
        Missing_semicolon___at_end_of_SQL_statement = 3137,

        [Description("Syntax error in ORDER BY clause. (3138)")]
        Syntax_error_in_ORDER_BY_clause = 3138,

        [Description("Syntax error in PARAMETER clause. (3139)")]
        Syntax_error_in_PARAMETER_clause = 3139,

        [Description("Syntax error in PROCEDURE clause. (3140)")]
        Syntax_error_in_PROCEDURE_clause = 3140,

        [Description("Syntax error in SELECT statement. (3141)")]
        Syntax_error_in_SELECT_statement = 3141,

        [Description("Characters found after end of SQL statement. (3142)")]
        Characters_found_after_end_of_SQL_statement = 3142,

        [Description("Syntax error in TRANSFORM statement. (3143)")]
        Syntax_error_in_TRANSFORM_statement = 3143,

        [Description("Syntax error in UPDATE statement. (3144)")]
        Syntax_error_in_UPDATE_statement = 3144,

        [Description("Syntax error in WHERE clause. (3145)")]
        Syntax_error_in_WHERE_clause = 3145,

        /// <summary>
        /// The message has no space after the ODBC prefix, so the name joins it to the next word
        /// the same way.
        /// </summary>
        [Description("ODBCcall failed. (3146)")]
        ODBCcall_failed = 3146,

        [Description("ODBCdata buffer overflow. (3147)")]
        ODBCdata_buffer_overflow = 3147,

        [Description("ODBCconnection failed. (3148)")]
        ODBCconnection_failed = 3148,

        [Description("ODBCincorrect DLL. (3149)")]
        ODBCincorrect_DLL = 3149,

        [Description("ODBCmissing DLL. (3150)")]
        ODBCmissing_DLL = 3150,

        [Description("ODBCconnection to 'Item' failed. (3151)")]
        ODBCconnection_to_Item_failed = 3151,

        /// <summary>
        /// This member has two version placeholders, Item1 and Item2, both kept in the name.
        /// </summary>
        [Description("ODBCincorrect driver version 'Item1'; expected version 'Item2'. (3152)")]
        ODBCincorrect_driver_version_Item1_expected_version_Item2 = 3152,

        [Description("ODBCincorrect server version 'Item1'; expected version 'Item2'. (3153)")]
        ODBCincorrect_server_version_Item1_expected_version_Item2 = 3153,

        /// <summary>
        /// The prefix is followed by a capital C (ODBCCouldnt) in the name, although the message
        /// has lowercase couldn't.
        /// </summary>
        [Description("ODBCcouldn't find DLL 'Item'. (3154)")]
        ODBCCouldnt_find_DLL_Item = 3154,

        [Description("ODBCinsert failed. (3155)")]
        ODBCinsert_failed = 3155,

        [Description("ODBCdelete failed. (3156)")]
        ODBCdelete_failed = 3156,

        [Description("ODBCupdate failed. (3157)")]
        ODBCupdate_failed = 3157,

        [Description("Couldn't save record; currently locked by another user. (3158)")]
        Couldnt_save_record_currently_locked_by_another_user = 3158,

        /// <summary>
        /// Values in this part rise one at a time; adding a member with an unused number such as
        /// 3035 would not shift any other value, because every member states its own number.
        /// </summary>
        [Description("Not a valid bookmark. (3159)")]
        Not_a_valid_bookmark = 3159,

        [Description("Table isn't open. (3160)")]
        Table_isnt_open = 3160,

        [Description("Couldn't decrypt file. (3161)")]
        Couldnt_decrypt_file = 3161,

        [Description("Null is invalid. (3162)")]
        Null_is_invalid = 3162,

        [Description("Couldn't insert or paste; data too long for field. (3163)")]
        Couldnt_insert_or_paste_data_too_long_for_field = 3163,

        [Description("Couldn't update field. (3164)")]
        Couldnt_update_field = 3164,

        [Description("Couldn't open .INF file. (3165)")]
        Couldnt_open_INF_file = 3165,

        [Description("Missing memo file. (3166)")]
        Missing_memo_file = 3166,

        /// <summary>
        /// Values 3158 through 3194 run consecutively. Many of them have the same theme but
        /// different text, so no suffixes are needed.
        /// </summary>
        [Description("Record is deleted. (3167)")]
        Record_is_deleted = 3167,

        [Description("Invalid .INF file. (3168)")]
        Invalid_INF_file = 3168,

        [Description("Illegal type in expression. (3169)")]
        Illegal_type_in_expression = 3169,

        [Description("Couldn't find installable ISAM. (3170)")]
        Couldnt_find_installable_ISAM = 3170,

        [Description("Couldn't find net path or user name. (3171)")]
        Couldnt_find_net_path_or_user_name = 3171,

        [Description("Couldn't open PARADOX.NET. (3172)")]
        Couldnt_open_PARADOX_NET = 3172,

        [Description("Couldn't open table 'MSysAccounts' in SYSTEM.MDW. (3173)")]
        Couldnt_open_table_MSysAccounts_in_SYSTEM_MDW = 3173,

        [Description("Couldn't open table 'MSysGroups' in SYSTEM.MDW. (3174)")]
        Couldnt_open_table_MSysGroups_in_SYSTEM_MDW = 3174,

        [Description("Date is out of range or is in an invalid format. (3175)")]
        Date_is_out_of_range_or_is_in_an_invalid_format = 3175,

        [Description("Couldn't open file 'Item'. (3176)")]
        Couldnt_open_file_Item_3176 = 3176,

        [Description("Not a valid table name. (3177)")]
        Not_a_valid_table_name = 3177,

        /// <summary>
        /// This shares its words with Out_of_memory (7) but adds a trailing period; the later
        /// member takes the _3178 suffix.
        /// </summary>
        [Description("Out of memory. (3178)")]
        Out_of_memory_3178 = 3178,

        [Description("Encountered unexpected end of file. (3179)")]
        Encountered_unexpected_end_of_file = 3179,

        [Description("Couldn't write to file 'Item'. (3180)")]
        Couldnt_write_to_file_Item = 3180,

        [Description("Invalid range. (3181)")]
        Invalid_range = 3181,

        /// <summary>
        /// This pairs with Invalid_file_format (321); the message differs only by the trailing
        /// period.
        /// </summary>
        [Description("Invalid file format. (3182)")]
        Invalid_file_format_3182 = 3182,

        [Description("Not enough space on temporary disk. (3183)")]
        Not_enough_space_on_temporary_disk = 3183,

        [Description("Couldn't execute query; couldn't find linked table. (3184)")]
        Couldnt_execute_query_Couldnt_find_linked_table = 3184,

        [Description("SELECT INTO remote database tried to produce too many fields. (3185)")]
        SELECT_INTO_remote_database_tried_to_produce_too_many_fields = 3185,

        /// <summary>
        /// Couldnt_save_currently_locked_by_user_Item2_on_machine_Item1_3202 has the same message,
        /// so each member carries its own value. Item2 comes before Item1 because the message names
        /// the user slot first.
        /// </summary>
        [Description("Couldn't save; currently locked by user 'Item2' on machine 'Item1'. (3186)")]
        Couldnt_save_currently_locked_by_user_Item2_on_machine_Item1_3186 = 3186,

        [Description("Couldn't read; currently locked by user 'Item2' on machine 'Item1'. (3187)")]
        Couldnt_read_currently_locked_by_user_Item2_on_machine_Item1 = 3187,

        [Description("Couldn't update; currently locked by another session on this machine. (3188)")]
        Couldnt_update_currently_locked_by_another_session_on_this_machine = 3188,

        /// <summary>
        /// This has three numbered placeholders. The name follows the order of the text (Item1,
        /// Item3, Item2), not the numeric order of the slots.
        /// </summary>
        [Description("Table 'Item1' is exclusively locked by user 'Item3' on machine 'Item2'. (3189)")]
        Table_Item1_is_exclusively_locked_by_user_Item3_on_machine_Item2 = 3189,

        [Description("Too many fields defined. (3190)")]
        Too_many_fields_defined = 3190,

        [Description("Can't define field more than once. (3191)")]
        Cant_define_field_more_than_once = 3191,

        [Description("Couldn't find output table 'Item'. (3192)")]
        Couldnt_find_output_table_Item = 3192,

        /// <summary>
        /// Value 3195 is unused after No_machine_name, so the next member is 3196.
        /// </summary>
        [Description("No UserName. (3193)")]
        No_UserName = 3193,

        [Description("No machine name. (3194)")]
        No_machine_name = 3194,

        /// <summary>
        /// Values 3196 through 3252 form an unbroken run.
        /// </summary>
        [Description("Couldn't use 'Item'; database already in use. (3196)")]
        Couldnt_use_Item_database_already_in_use = 3196,

        [Description("Data has changed; operation stopped. (3197)")]
        Data_has_changed_operation_stopped = 3197,

        [Description("Couldn't start session.  Too many sessions already active. (3198)")]
        Couldnt_start_session_Too_many_sessions_already_active = 3198,

        [Description("Couldn't find reference. (3199)")]
        Couldnt_find_reference = 3199,

        /// <summary>
        /// The full stop and double space in the message give a single underscore between record
        /// and Related.
        /// </summary>
        [Description("Can't delete or change record. Related records exist in table 'Item' that would violate referential integrity. (3200)")]
        Cant_delete_or_change_record_Related_records_exist_in_table_Item_that_would_violate_referential_integrity = 3200,

        [Description("Can't add or change record.  Referential integrity rules require a related record in table 'Item'. (3201)")]
        Cant_add_or_change_record_Referential_integrity_rules_require_a_related_record_in_table_Item = 3201,

        /// <summary>
        /// This is the second member with this text, so it takes the _3202 suffix to avoid the same
        /// name as the 3186 member.
        /// </summary>
        [Description("Couldn't save; currently locked by user 'Item2' on machine 'Item1'. (3202)")]
        Couldnt_save_currently_locked_by_user_Item2_on_machine_Item1_3202 = 3202,

        [Description("Can't specify subquery in expression (Item). (3203)")]
        Cant_specify_subquery_in_expression = 3203,

        [Description("Database already exists. (3204)")]
        Database_already_exists = 3204,

        [Description("Too many crosstab column headers (Item). (3205)")]
        Too_many_crosstab_column_headers = 3205,

        [Description("Can't create a relationship between a field and itself. (3206)")]
        Cant_create_a_relationship_between_a_field_and_itself = 3206,

        [Description("Operation not supported on Paradox table with no primary key. (3207)")]
        Operation_not_supported_on_Paradox_table_with_no_primary_key = 3207,

        /// <summary>
        /// The square brackets around the section name become BRACKET on both sides, joined to the
        /// inner words with no underscore. The same pattern appears in the Stats, Date, Mark and
        /// Century members.
        /// </summary>
        [Description("Invalid Deleted entry in [dBASE ISAM] section in INI file. (3208)")]
        Invalid_Deleted_entry_in_BRACKETdBASE_ISAMBRACKET_section_in_INI_file = 3208,

        [Description("Invalid Stats entry in [dBASE ISAM] section in INI file. (3209)")]
        Invalid_Stats_entry_in_BRACKETdBASE_ISAMBRACKET_section_in_INI_file = 3209,

        [Description("Connect string too long. (3210)")]
        Connect_string_too_long = 3210,

        /// <summary>
        /// The _3211 suffix matches Couldnt_lock_table_Item_currently_in_use_3009.
        /// Couldnt_lock_table_Item1_currently_in_use_by_user_Item3_on_machine_Item2 (3212) has a
        /// different message and needs none.
        /// </summary>
        [Description("Couldn't lock table 'Item'; currently in use. (3211)")]
        Couldnt_lock_table_Item_currently_in_use_3211 = 3211,

        [Description("Couldn't lock table 'Item1'; currently in use by user 'Item3' on machine 'Item2'. (3212)")]
        Couldnt_lock_table_Item1_currently_in_use_by_user_Item3_on_machine_Item2 = 3212,

        [Description("Invalid Date entry in [dBASE ISAM] section in INI file. (3213)")]
        Invalid_Date_entry_in_BRACKETdBASE_ISAMBRACKET_section_in_INI_file = 3213,

        [Description("Invalid Mark entry in [dBASE ISAM] section in INI file. (3214)")]
        Invalid_Mark_entry_in_BRACKETdBASE_ISAMBRACKET_section_in_INI_file = 3214,

        [Description("Too many Btrieve tasks. (3215)")]
        Too_many_Btrieve_tasks = 3215,

        [Description("Parameter 'Item' specified where a table name is required. (3216)")]
        Parameter_Item_specified_where_a_table_name_is_required = 3216,

        [Description("Parameter 'Item' specified where a database name is required. (3217)")]
        Parameter_Item_specified_where_a_database_name_is_required = 3217,

        [Description("Couldn't update; currently locked. (3218)")]
        Couldnt_update_currently_locked = 3218,

        [Description("Invalid Operation. (3219)")]
        Invalid_Operation = 3219,

        [Description("Wrong Paradox sort sequence. (3220)")]
        Wrong_Paradox_sort_sequence = 3220,

        /// <summary>
        /// The file name inside the message becomes WIN_INI, with the dot turned into an
        /// underscore.
        /// </summary>
        [Description("Invalid entries in [Btrieve ISAM] section in WIN.INI. (3221)")]
        Invalid_entries_in_BRACKETBtrieve_ISAMBRACKET_section_in_WIN_INI = 3221,

        [Description("Query can't contain a Database parameter. (3222)")]
        Query_cant_contain_a_Database_parameter = 3222,

        [Description("'Item' isn't a valid parameter name. (3223)")]
        Item_isnt_a_valid_parameter_name = 3223,

        /// <summary>
        /// Some messages glue a product prefix to the next word with no space, and the name keeps
        /// the same run-together form.
        /// </summary>
        [Description("Btrievedata dictionary is corrupted. (3224)")]
        Btrievedata_dictionary_is_corrupted = 3224,

        [Description("Encountered record locking deadlock while performing Btrieve operation. (3225)")]
        Encountered_record_locking_deadlock_while_performing_Btrieve_operation = 3225,

        [Description("Errors encountered while using the Btrieve DLL. (3226)")]
        Errors_encountered_while_using_the_Btrieve_DLL = 3226,

        [Description("Invalid Century entry in [dBASE ISAM] section in INI file. (3227)")]
        Invalid_Century_entry_in_BRACKETdBASE_ISAMBRACKET_section_in_INI_file = 3227,

        [Description("Invalid CollatingSequence entry in [Paradox ISAM] section in INI file. (3228)")]
        Invalid_CollatingSequence_entry_in_BRACKETParadox_ISAMBRACKET_section_in_INI_file = 3228,

        /// <summary>
        /// The apostrophe in can't is dropped here, giving Btrievecant.
        /// </summary>
        [Description("Btrievecan't change field. (3229)")]
        Btrievecant_change_field = 3229,

        [Description("Out-of-date Paradox lock file. (3230)")]
        Out_of_date_Paradox_lock_file = 3230,

        /// <summary>
        /// The semicolon in the message is dropped, so truncated joins directly after data_.
        /// </summary>
        [Description("ODBCfield would be too long; data truncated. (3231)")]
        ODBCfield_would_be_too_long_data_truncated = 3231,

        [Description("ODBCcouldn't create table. (3232)")]
        ODBCCouldnt_create_table = 3232,

        [Description("ODBCincorrect driver version. (3233)")]
        ODBCincorrect_driver_version = 3233,

        [Description("ODBCremote query timeout expired. (3234)")]
        ODBCremote_query_timeout_expired = 3234,

        [Description("ODBCdata type not supported on server. (3235)")]
        ODBCdata_type_not_supported_on_server = 3235,

        [Description("ODBCencountered unexpected Null value. (3236)")]
        ODBCencountered_unexpected_Null_value = 3236,

        [Description("ODBCunexpected type. (3237)")]
        ODBCunexpected_type = 3237,

        [Description("ODBCdata out of range. (3238)")]
        ODBCdata_out_of_range = 3238,

        [Description("Too many active users. (3239)")]
        Too_many_active_users = 3239,

        [Description("Btrievemissing WBTRCALL.DLL. (3240)")]
        Btrievemissing_WBTRCALL_DLL = 3240,

        [Description("Btrieveout of resources. (3241)")]
        Btrieveout_of_resources = 3241,

        [Description("Invalid reference in SELECT statement. (3242)")]
        Invalid_reference_in_SELECT_statement = 3242,

        [Description("None of the import field names match fields in the appended table. (3243)")]
        None_of_the_import_field_names_match_fields_in_the_appended_table = 3243,

        [Description("Can't import password-protected spreadsheet. (3244)")]
        Cant_import_password_protected_spreadsheet = 3244,

        [Description("Couldn't parse field names from first row of import table. (3245)")]
        Couldnt_parse_field_names_from_first_row_of_import_table = 3245,

        [Description("Operation not supported in transactions. (3246)")]
        Operation_not_supported_in_transactions = 3246,

        [Description("ODBClinked table definition has changed. (3247)")]
        ODBClinked_table_definition_has_changed = 3247,

        [Description("Invalid NetworkAccess entry in INI file. (3248)")]
        Invalid_NetworkAccess_entry_in_INI_file = 3248,

        [Description("Invalid PageTimeout entry in INI file. (3249)")]
        Invalid_PageTimeout_entry_in_INI_file = 3249,

        [Description("Couldn't build key. (3250)")]
        Couldnt_build_key = 3250,

        [Description("Feature not available. (3251)")]
        Feature_not_available = 3251,

        [Description("Illegal reentrancy during query execution. (3252)")]
        Illegal_reentrancy_during_query_execution = 3252,

        /// <summary>
        /// Value 3253 is skipped. The message has ODBCCan't, but the name uses lowercase ODBCcant,
        /// so the name's capitalization does not always follow the text.
        /// </summary>
        [Description("ODBCCan't lock all records. (3254)")]
        ODBCcant_lock_all_records = 3254,

        [Description("ODBCCan't change connect string parameter. (3255)")]
        ODBCcant_change_connect_string_parameter = 3255,

        [Description("Index file not found. (3256)")]
        Index_file_not_found = 3256,

        [Description("Syntax error in WITH OWNERACCESS OPTION declaration. (3257)")]
        Syntax_error_in_WITH_OWNERACCESS_OPTION_declaration = 3257,

        [Description("Query contains ambiguous (outer) joins. (3258)")]
        Query_contains_ambiguous_outer_joins = 3258,

        [Description("Invalid field data type. (3259)")]
        Invalid_field_data_type = 3259,

        /// <summary>
        /// This message has the same structure as the two Couldnt_save members but says update, so
        /// it needs no suffix.
        /// </summary>
        [Description("Couldn't update; currently locked by user 'Item2' on machine 'Item1'. (3260)")]
        Couldnt_update_currently_locked_by_user_Item2_on_machine_Item1 = 3260,

        /// <summary>
        /// This member is named just Item. ToString returns "Item", and a text search for Item also
        /// matches the many names that use it as a placeholder, so look up this member by its value
        /// 3261.
        /// </summary>
        [Description("Item (3261)")]
        Item = 3261,

        [Description("Table in use. (3262)")]
        Table_in_use = 3262,

        [Description("Invalid database object. (3263)")]
        Invalid_database_object = 3263,

        /// <summary>
        /// The ' - ' in the message becomes a single underscore.
        /// </summary>
        [Description("No fields defined - cannot append table (3264)")]
        No_fields_defined_cannot_append_table = 3264,

        [Description("Name not found in this collection. (3265)")]
        Name_not_found_in_this_collection = 3265,

        [Description("Append illegal - field is part of a TableDefs collection. (3266)")]
        Append_illegal_field_is_part_of_a_TableDefs_collection = 3266,

        /// <summary>
        /// The apostrophe in object's becomes an underscore, giving object_s.
        /// </summary>
        [Description("Property can be set only when the field is part of a Recordset object's Fields collection. (3267)")]
        Property_can_be_set_only_when_the_field_is_part_of_a_Recordset_object_s_Fields_collection = 3267,

        [Description("Can't set this property once the object is part of a collection. (3268)")]
        Cant_set_this_property_once_the_object_is_part_of_a_collection = 3268,

        [Description("Can't append. Index is part of an Indexes collection. (3269)")]
        Cant_append_Index_is_part_of_an_Indexes_collection = 3269,

        [Description("Property not found. (3270)")]
        Property_not_found = 3270,

        /// <summary>
        /// This pairs with Invalid_property_value (380); only the trailing period in the message
        /// differs.
        /// </summary>
        [Description("Invalid property value. (3271)")]
        Invalid_property_value_3271 = 3271,

        [Description("Object isn't a collection. (3272)")]
        Object_isnt_a_collection = 3272,

        [Description("Method not applicable for this object. (3273)")]
        Method_not_applicable_for_this_object = 3273,

        [Description("External table isn't in the expected format. (3274)")]
        External_table_isnt_in_the_expected_format = 3274,

        /// <summary>
        /// The quoted 'error number' is a placeholder phrase that stays as literal text in the
        /// attribute.
        /// </summary>
        [Description("Unexpected error from external database driver 'error number'. (3275)")]
        Unexpected_error_from_external_database_driver_error_number = 3275,

        [Description("Invalid database ID. (3276)")]
        Invalid_database_ID = 3276,

        /// <summary>
        /// The limit of 10 fields is only in the message text; nothing in this enum checks or
        /// enforces it.
        /// </summary>
        [Description("Can't have more than 10 fields in an index. (3277)")]
        Cant_have_more_than_10_fields_in_an_index = 3277,

        /// <summary>
        /// Values 3278 and 3279 are opposites: not yet initialized and already initialized.
        /// </summary>
        [Description("Database engine has not been initialized. (3278)")]
        Database_engine_has_not_been_initialized = 3278,

        [Description("Database engine has already been initialized. (3279)")]
        Database_engine_has_already_been_initialized = 3279,

        [Description("Can't delete a field that is part of an index or is needed by the system. (3280)")]
        Cant_delete_a_field_that_is_part_of_an_index_or_is_needed_by_the_system = 3280,

        [Description("Can't delete this index.  It is either the current index or is used in a relationship. (3281)")]
        Cant_delete_this_index_It_is_either_the_current_index_or_is_used_in_a_relationship = 3281,

        [Description("Can't create field or index in a table that is already defined. (3282)")]
        Cant_create_field_or_index_in_a_table_that_is_already_defined = 3282,

        [Description("Primary key already exists. (3283)")]
        Primary_key_already_exists = 3283,

        [Description("Index already exists. (3284)")]
        Index_already_exists = 3284,

        [Description("Invalid index definition. (3285)")]
        Invalid_index_definition = 3285,

        /// <summary>
        /// The apostrophe in doesn't becomes an underscore in this name.
        /// </summary>
        [Description("Format of memo file doesn't match specified external database format. (3286)")]
        Format_of_memo_file_doesn_t_match_specified_external_database_format = 3286,

        [Description("Can't create index on the given field. (3287)")]
        Cant_create_index_on_the_given_field = 3287,

        [Description("Paradox index is not primary. (3288)")]
        Paradox_index_is_not_primary = 3288,

        [Description("Syntax error in CONSTRAINT clause. (3289)")]
        Syntax_error_in_CONSTRAINT_clause = 3289,

        [Description("Syntax error in CREATE TABLE statement. (3290)")]
        Syntax_error_in_CREATE_TABLE_statement = 3290,

        [Description("Syntax error in CREATE INDEX statement. (3291)")]
        Syntax_error_in_CREATE_INDEX_statement = 3291,

        [Description("Syntax error in field definition. (3292)")]
        Syntax_error_in_field_definition = 3292,

        [Description("Syntax error in ALTER TABLE statement. (3293)")]
        Syntax_error_in_ALTER_TABLE_statement = 3293,

        [Description("Syntax error in DROP INDEX statement. (3294)")]
        Syntax_error_in_DROP_INDEX_statement = 3294,

        [Description("Syntax error in DROP TABLE or DROP INDEX. (3295)")]
        Syntax_error_in_DROP_TABLE_or_DROP_INDEX = 3295,

        [Description("Join expression not supported. (3296)")]
        Join_expression_not_supported = 3296,

        [Description("Couldn't import table or query.  No records found, or all records contain errors. (3297)")]
        Couldnt_import_table_or_query_No_records_found_or_all_records_contain_errors = 3297,

        /// <summary>
        /// The quoted 'owner.table' format becomes owner_table; the dot turns into an underscore.
        /// </summary>
        [Description("There are several tables with that name.  Please specify owner in the format 'owner.table'. (3298)")]
        There_are_several_tables_with_that_name_Please_specify_owner_in_the_format_owner_table = 3298,

        /// <summary>
        /// The quoted 'message' is a placeholder word, kept in both the attribute text and the
        /// name.
        /// </summary>
        [Description("ODBC Specification Conformance Error 'message'.  This error should be reported to the ODBC driver vendor. (3299)")]
        ODBC_Specification_Conformance_Error_message_This_error_should_be_reported_to_the_ODBC_driver_vendor = 3299,

        [Description("Can't create a relationship. (3300)")]
        Cant_create_a_relationship = 3300,

        [Description("Can't perform this operation; features in this version are not available in databases with older formats. (3301)")]
        Cant_perform_this_operation_features_in_this_version_are_not_available_in_databases_with_older_formats = 3301,

        [Description("Can't change a rule while the rules for this table are in use. (3302)")]
        Cant_change_a_rule_while_the_rules_for_this_table_are_in_use = 3302,

        [Description("Can't delete this field.  It's part of one or more relationships. (3303)")]
        Cant_delete_this_field_It_s_part_of_one_or_more_relationships = 3303,

        /// <summary>
        /// The four-to-20 character rule appears only as message text. This enum performs no length
        /// check.
        /// </summary>
        [Description("You must enter a personal identifier (PID) consisting of at least four and no more than 20 characters and digits. (3304)")]
        You_must_enter_a_personal_identifier_PID_consisting_of_at_least_four_and_no_more_than_20_characters_and_digits = 3304,

        [Description("Invalid connection string in pass-through query. (3305)")]
        Invalid_connection_string_in_pass_through_query = 3305,

        [Description("At most one field can be returned from a subquery that doesn't use the EXISTS keyword. (3306)")]
        At_most_one_field_can_be_returned_from_a_subquery_that_doesn_t_use_the_EXISTS_keyword = 3306,

        [Description("The number of columns in the two selected tables or queries of a union query don't match. (3307)")]
        The_number_of_columns_in_the_two_selected_tables_or_queries_of_a_union_query_don_t_match = 3307,

        [Description("Invalid TOP argument in select query. (3308)")]
        Invalid_TOP_argument_in_select_query = 3308,

        /// <summary>
        /// The 2 KB limit is only message text, and it appears in the name as 2_KB.
        /// </summary>
        [Description("Property setting can't be larger than 2 KB. (3309)")]
        Property_setting_cant_be_larger_than_2_KB = 3309,

        [Description("This property isn't supported for external data sources or for databases created in a previous version. (3310)")]
        This_property_isnt_supported_for_external_data_sources_or_for_databases_created_in_a_previous_version = 3310,

        [Description("Property specified already exists. (3311)")]
        Property_specified_already_exists = 3311,

        [Description("Validation rules and default values can't be placed on system or attached (linked) tables. (3312)")]
        Validation_rules_and_default_values_cant_be_placed_on_system_or_attached_linked_tables = 3312,

        [Description("Can't place this validation expression on this field. (3313)")]
        Cant_place_this_validation_expression_on_this_field = 3313,

        [Description("Field 'name' can't contain a null value. (3314)")]
        Field_name_cant_contain_a_null_value = 3314,

        [Description("Field 'name' can't be a zero-length string. (3315)")]
        Field_name_cant_be_a_zero_length_string = 3315,

        /// <summary>
        /// Both the attribute text and the name consist only of the placeholder phrase; there is no
        /// fixed wording besides it.
        /// </summary>
        [Description("'Table-level validation text'. (3316)")]
        Table_level_validation_text = 3316,

        [Description("One or more values entered is prohibited by the validation rule 'rule' set for 'name'. (3317)")]
        One_or_more_values_entered_is_prohibited_by_the_validation_rule_rule_set_for_name = 3317,

        [Description("Top not allowed in delete queries. (3318)")]
        Top_not_allowed_in_delete_queries = 3318,

        [Description("Syntax error in union query. (3319)")]
        Syntax_error_in_union_query = 3319,

        [Description("'Error' in table-level validation expression. (3320)")]
        Error_in_table_level_validation_expression = 3320,

        [Description("No database specified in connection string or IN clause. (3321)")]
        No_database_specified_in_connection_string_or_IN_clause = 3321,

        [Description("Crosstab query contains one or more invalid fixed column headings. (3322)")]
        Crosstab_query_contains_one_or_more_invalid_fixed_column_headings = 3322,

        [Description("The query cannot be used as a row source. (3323)")]
        The_query_cannot_be_used_as_a_row_source = 3323,

        [Description("The query is a DDL query and cannot be used as a row source. (3324)")]
        The_query_is_a_DDL_query_and_cannot_be_used_as_a_row_source = 3324,

        [Description("Pass-through query with ReturnsRecords property set to True did not return any records. (3325)")]
        Pass_through_query_with_ReturnsRecords_property_set_to_True_did_not_return_any_records = 3325,

        /// <summary>
        /// Values 3254 through 3326 form one run without gaps.
        /// </summary>
        [Description("This Recordset is not updatable. (3326)")]
        This_Recordset_is_not_updatable = 3326,

        /// <summary>
        /// Seven values, 3327 through 3333, are unused before this member. The 1.0 in the message
        /// becomes 1_0.
        /// </summary>
        [Description("Can be present only in version 1.0 format. (3334)")]
        Can_be_present_only_in_version_1_0_format = 3334,

        /// <summary>
        /// Value 3335 is skipped, so the next member after 3334 is 3336.
        /// </summary>
        [Description("Btrieve: Invalid IndexDDF option in initialization setting. (3336)")]
        Btrieve_Invalid_IndexDDF_option_in_initialization_setting = 3336,

        [Description("Invalid DataCodePage option in initialization setting. (3337)")]
        Invalid_DataCodePage_option_in_initialization_setting = 3337,

        [Description("Btrieve: Xtrieve options aren't correct in initialization setting. (3338)")]
        Btrieve_Xtrieve_options_aren_t_correct_in_initialization_setting = 3338,

        [Description("Btrieve: Invalid IndexDeleteRenumber option in initialization setting. (3339)")]
        Btrieve_Invalid_IndexDeleteRenumber_option_in_initialization_setting = 3339,

        [Description("Query 'name' is corrupt. (3340)")]
        Query_name_is_corrupt = 3340,

        [Description("Current field must match join key 'name' on 'one' side of outer join. (3341)")]
        Current_field_must_match_join_key_name_on_one_side_of_outer_join = 3341,

        [Description("Invalid Memo or OLE object in subquery 'name'. (3342)")]
        Invalid_Memo_or_OLE_object_in_subquery_name = 3342,

        /// <summary>
        /// Value 3343 is unused before this member.
        /// </summary>
        [Description("Unknown or invalid reference 'name' in validation expression or default value in table 'name'. (3344)")]
        Unknown_or_invalid_reference_name_in_validation_expression_or_default_value_in_table_name = 3344,

        [Description("Unknown or invalid field reference 'name'. (3345)")]
        Unknown_or_invalid_field_reference_name = 3345,

        [Description("Number of query values and destination fields aren't the same. (3346)")]
        Number_of_query_values_and_destination_fields_aren_t_the_same = 3346,

        /// <summary>
        /// Values 3347 and 3348 are unused before this member.
        /// </summary>
        [Description("Numeric field overflow. (3349)")]
        Numeric_field_overflow = 3349,

        [Description("Object is invalid for operation. (3350)")]
        Object_is_invalid_for_operation = 3350,

        /// <summary>
        /// Both the quoted 'expression' and the word outside the quotes appear in the name, giving
        /// expression_expression.
        /// </summary>
        [Description("ORDER BY expression 'expression' uses non-output fields. (3351)")]
        ORDER_BY_expression_expression_uses_non_output_fields = 3351,

        [Description("No destination field name in INSERT INTO statement 'statement'. (3352)")]
        No_destination_field_name_in_INSERT_INTO_statement_statement = 3352,

        [Description("Btrieve: Can't find file FIELD.DDF. (3353)")]
        Btrieve_cant_find_file_FIELD_DDF = 3353,

        [Description("At most one record can be returned by this subquery. (3354)")]
        At_most_one_record_can_be_returned_by_this_subquery = 3354,

        [Description("Syntax error in default value. (3355)")]
        Syntax_error_in_default_value = 3355,

        [Description("The database is opened by user 'name' on machine 'name'. (3356)")]
        The_database_is_opened_by_user_name_on_machine_name = 3356,

        [Description("This query is not a properly formed data-definition query. (3357)")]
        This_query_is_not_a_properly_formed_data_definition_query = 3357,

        [Description("Can't open Microsoft Jet engine system database. (3358)")]
        Cant_open_Microsoft_Jet_engine_system_database = 3358,

        [Description("Pass-through query must contain at least one character. (3359)")]
        Pass_through_query_must_contain_at_least_one_character = 3359,

        [Description("Query is too complex. (3360)")]
        Query_is_too_complex = 3360,

        [Description("Unions not allowed in a subquery. (3361)")]
        Unions_not_allowed_in_a_subquery = 3361,

        /// <summary>
        /// The slash in update/delete and the parenthesized (linked) both become underscores.
        /// </summary>
        [Description("Single-row update/delete affected more than one row of an attached (linked) table.  Unique index contains duplicate values. (3362)")]
        Single_row_update_delete_affected_more_than_one_row_of_an_attached_linked_table_Unique_index_contains_duplicate_values = 3362,

        /// <summary>
        /// Value 3363 is skipped before this member.
        /// </summary>
        [Description("Can't use Memo or OLE object field 'name' in SELECT clause of a union query. (3364)")]
        Cant_use_Memo_or_OLE_object_field_name_in_SELECT_clause_of_a_union_query = 3364,

        [Description("Can't set this property for remote objects. (3365)")]
        Cant_set_this_property_for_remote_objects = 3365,

        [Description("Can't append a relation with no fields defined. (3366)")]
        Cant_append_a_relation_with_no_fields_defined = 3366,

        [Description("Can't append.  Object already in collection. (3367)")]
        Cant_append_Object_already_in_collection = 3367,

        [Description("Relationship must be on the same number of fields with the same data types. (3368)")]
        Relationship_must_be_on_the_same_number_of_fields_with_the_same_data_types = 3368,

        /// <summary>
        /// Value 3369 is unused. The apostrophe in It's becomes It_s.
        /// </summary>
        [Description("Can't modify the design of table 'name'.  It's in a read-only database. (3370)")]
        Cant_modify_the_design_of_table_name_It_s_in_a_read_only_database = 3370,

        [Description("Can't find table or constraint. (3371)")]
        Cant_find_table_or_constraint = 3371,

        [Description("No such index 'name' on table 'name'. (3372)")]
        No_such_index_name_on_table_name = 3372,

        [Description("Can't create relationship.  Referenced table 'name' doesn't have a primary key. (3373)")]
        Cant_create_relationship_Referenced_table_name_doesn_t_have_a_primary_key = 3373,

        [Description("The specified fields are not uniquely indexed in table 'name'. (3374)")]
        The_specified_fields_are_not_uniquely_indexed_in_table_name = 3374,

        [Description("Table 'name' already has an index named 'name'. (3375)")]
        Table_name_already_has_an_index_named_name = 3375,

        [Description("Table 'name' doesn't exist. (3376)")]
        Table_name_doesn_t_exist = 3376,

        [Description("No such relationship 'name' on table 'name'. (3377)")]
        No_such_relationship_name_on_table_name = 3377,

        [Description("There is already a relationship named 'name' in the current database. (3378)")]
        There_is_already_a_relationship_named_name_in_the_current_database = 3378,

        /// <summary>
        /// The longest names in this part are full two-sentence messages. Code that compares by
        /// name has to match these exactly, including the underscore for every apostrophe.
        /// </summary>
        [Description("Can't create relationships to enforce referential integrity.  Existing data in table 'name' violates referential integrity rules in table 'name'. (3379)")]
        Cant_create_relationships_to_enforce_referential_integrity_Existing_data_in_table_name_violates_referential_integrity_rules_in_table_name = 3379,

        [Description("Field 'name' already exists in table 'name'. (3380)")]
        Field_name_already_exists_in_table_name = 3380,

        [Description("There is no field named 'name' in table 'name'. (3381)")]
        There_is_no_field_named_name_in_table_name = 3381,

        [Description("Size of a field 'name' is too long. (3382)")]
        Size_of_a_field_name_is_too_long = 3382,

        [Description("Can't delete field 'name'.  It's part of one or more relationships. (3383)")]
        Cant_delete_field_name_It_s_part_of_one_or_more_relationships = 3383,

        [Description("Can't delete a built-in property. (3384)")]
        Cant_delete_a_built_in_property = 3384,

        [Description("User-defined properties don't support a Null value. (3385)")]
        User_defined_properties_don_t_support_a_Null_value = 3385,

        [Description("Property 'name' must be set before using this method. (3386)")]
        Property_name_must_be_set_before_using_this_method = 3386,

        /// <summary>
        /// Value 3387 is skipped before this member.
        /// </summary>
        [Description("Unknown function 'name' in validation expression or default value on 'name'. (3388)")]
        Unknown_function_name_in_validation_expression_or_default_value_on_name = 3388,

        [Description("Query support unavailable. (3389)")]
        Query_support_unavailable = 3389,

        [Description("Account name already exists. (3390)")]
        Account_name_already_exists = 3390,

        /// <summary>
        /// Values 3391 and 3392 are unused before this member.
        /// </summary>
        [Description("Can't perform join, group, or sort.  Combined fields are too long. (3393)")]
        Cant_perform_join_group_or_sort_Combined_fields_are_too_long = 3393,

        [Description("Can't save property; property is a schema property. (3394)")]
        Cant_save_property_property_is_a_schema_property = 3394,

        /// <summary>
        /// Value 3395 is skipped; values 3396 through 3407 then run together.
        /// </summary>
        [Description("Can't perform cascading operation.  Since related records exist in table 'name', referential integrity rules would be violated. (3396)")]
        Cant_perform_cascading_operation_Since_related_records_exist_in_table_name_referential_integrity_rules_would_be_violated = 3396,

        [Description("Can't perform cascading operation.  There must be a related record in table 'name'. (3397)")]
        Cant_perform_cascading_operation_There_must_be_a_related_record_in_table_name = 3397,

        [Description("Can't perform cascading operation.  It would result in a null key in table 'name'. (3398)")]
        Cant_perform_cascading_operation_It_would_result_in_a_null_key_in_table_name = 3398,

        [Description("Can't perform cascading operation.  It would result in a duplicate key in table 'name'. (3399)")]
        Cant_perform_cascading_operation_It_would_result_in_a_duplicate_key_in_table_name = 3399,

        [Description("Can't perform cascading operation.  It would result in two updates to field 'name' in table 'name'. (3400)")]
        Cant_perform_cascading_operation_It_would_result_in_two_updates_to_field_name_in_table_name = 3400,

        [Description("Can't perform cascading operation.  It would cause field 'name' to become null, which is not allowed. (3401)")]
        Cant_perform_cascading_operation_It_would_cause_field_name_to_become_null_which_is_not_allowed = 3401,

        [Description("Can't perform cascading operation.  It would cause field 'name' to become a zero-length string, which is not allowed. (3402)")]
        Cant_perform_cascading_operation_It_would_cause_field_name_to_become_a_zero_length_string_which_is_not_allowed = 3402,

        [Description("Can't perform cascading operation: 'validation text'. (3403)")]
        Cant_perform_cascading_operation_validation_text = 3403,

        [Description("Can't perform cascading operation.  The value entered is prohibited by the validation rule 'rule' set for 'name'. (3404)")]
        Cant_perform_cascading_operation_The_value_entered_is_prohibited_by_the_validation_rule_rule_set_for_name = 3404,

        /// <summary>
        /// The quoted 'error text' is a placeholder phrase that stays literal in the attribute.
        /// </summary>
        [Description("Error 'error text' in validation rule. (3405)")]
        Error_error_text_in_validation_rule = 3405,

        [Description("Error 'error text' in default value. (3406)")]
        Error_error_text_in_default_value = 3406,

        [Description("The server's MSysConf table exists, but is in an incorrect format.  Contact your system administrator. (3407)")]
        The_server_s_MSysConf_table_exists_but_is_in_an_incorrect_format_Contact_your_system_administrator = 3407,

        /// <summary>
        /// Value 3408 is unused before this member.
        /// </summary>
        [Description("Invalid field name 'name' in definition of index or relationship. (3409)")]
        Invalid_field_name_name_in_definition_of_index_or_relationship = 3409,

        [Description("Can't open this database for update. (3410)")]
        Cant_open_this_database_for_update = 3410,

        [Description("Invalid entry.  Can't perform cascading operation in table 'name' because value entered is too big for field 'name'. (3411)")]
        Invalid_entry_cant_perform_cascading_operation_in_table_name_because_value_entered_is_too_big_for_field_name = 3411,

        /// <summary>
        /// Value 3412 is skipped before this member.
        /// </summary>
        [Description("Can't perform cascading update on table 'name' because it is currently in use by user 'name' on machine 'name'. (3413)")]
        Cant_perform_cascading_update_on_table_name_because_it_is_currently_in_use_by_user_name_on_machine_name = 3413,

        [Description("Can't perform cascading update on table 'name' because it is currently in use. (3414)")]
        Cant_perform_cascading_update_on_table_name_because_it_is_currently_in_use = 3414,

        [Description("Zero-length string is valid only in a text or Memo field. (3415)")]
        Zero_length_string_is_valid_only_in_a_text_or_Memo_field = 3415,

        /// <summary>
        /// The description is only a quoted phrase with the code appended.
        /// </summary>
        [Description("'reserved error alert'. (3416)")]
        Reserved_error_alert = 3416,

        [Description("An action query cannot be used as a row source. (3417)")]
        An_action_query_cannot_be_used_as_a_row_source = 3417,

        [Description("Can't open 'tablename'.  Another user has the table open using a different network control file or locking style. (3418)")]
        Cant_open_tablename_Another_user_has_the_table_open_using_a_different_network_control_file_or_locking_style = 3418,

        /// <summary>
        /// The version strings 4.x, 5.x and 3.x become 4_x, 5_x and 3_x in the name.
        /// </summary>
        [Description("Can't open this Paradox 4.x or 5.x table because ParadoxNetStyle is set to 3.x in the initialization setting. (3419)")]
        Cant_open_this_Paradox_4_x_or_5_x_table_because_ParadoxNetStyle_is_set_to_3_x_in_the_initialization_setting = 3419,

        [Description("Object is invalid or not set. (3420)")]
        Object_is_invalid_or_not_set = 3420,

        [Description("Data type conversion error. (3421)")]
        Data_type_conversion_error = 3421,

        [Description("Can't modify table structure.  Another user has the table open. (3422)")]
        Cant_modify_table_structure_Another_user_has_the_table_open = 3422,

        [Description("You cannot use ODBC to import from, export to, or link an external Microsoft Access or ISAM database table to your database. (3423)")]
        You_cannot_use_ODBC_to_import_from_export_to_or_link_an_external_Microsoft_Access_or_ISAM_database_table_to_your_database = 3423,

        [Description("Can't create database because Locale is invalid. (3424)")]
        Cant_create_database_because_Locale_is_invalid = 3424,

        /// <summary>
        /// Values 3425 through 3427 are unused before this member.
        /// </summary>
        [Description("The Microsoft Jet database engine has found a problem in your database.  To correct the problem, you must repair and compact the database. (3428)")]
        The_Microsoft_Jet_database_engine_has_found_a_problem_in_your_database_To_correct_the_problem_you_must_repair_and_compact_the_database = 3428,

        [Description("Incompatible installable ISAM version. (3429)")]
        Incompatible_installable_ISAM_version = 3429,

        [Description("While loading the Excel installable ISAM, OLE was unable to initialize. (3430)")]
        While_loading_the_Excel_installable_ISAM_OLE_was_unable_to_initialize = 3430,

        [Description("This is not an Excel 5 file. (3431)")]
        This_is_not_an_Excel_5_file = 3431,

        [Description("Error opening an Excel 5 file. (3432)")]
        Error_opening_an_Excel_5_file = 3432,

        [Description("Invalid parameter in [Excel ISAM] section of the initialization setting. (3433)")]
        Invalid_parameter_in_BRACKETExcel_ISAMBRACKET_section_of_the_initialization_setting = 3433,

        [Description("Can't expand named range. (3434)")]
        Cant_expand_named_range = 3434,

        [Description("Cannot delete Excel cells. (3435)")]
        Cannot_delete_Excel_cells = 3435,

        [Description("Failure creating file. (3436)")]
        Failure_creating_file = 3436,

        [Description("Excel spreadsheet is full. (3437)")]
        Excel_spreadsheet_is_full = 3437,

        [Description("The data being exported does not match the format described in the SCHEMA.INI file. (3438)")]
        The_data_being_exported_does_not_match_the_format_described_in_the_SCHEMA_INI_file = 3438,

        [Description("You attempted to attach or import a Microsoft Word mail merge file.  Although you can export such files, you cannot attach or import them. (3439)")]
        You_attempted_to_attach_or_import_a_Microsoft_Word_mail_merge_file_Although_you_can_export_such_files_you_cannot_attach_or_import_them = 3439,

        [Description("An attempt was made to import or attach to an empty text file.  To import or attach a text file, the file must contain data. (3440)")]
        An_attempt_was_made_to_import_or_attach_to_an_empty_text_file_To_import_or_attach_a_text_file_the_file_must_contain_data = 3440,

        /// <summary>
        /// The name copies the message's spelling exactly, so a search by name has to use the same
        /// spelling.
        /// </summary>
        [Description("Text file specification field seperator matches decimal separator or text delimiter. (3441)")]
        Text_file_specification_field_seperator_matches_decimal_separator_or_text_delimiter = 3441,

        [Description("In the text file specification 'name', the 'name' option is invalid. (3442)")]
        In_the_text_file_specification_name_the_name_option_is_invalid = 3442,

        [Description("In the fixed-width specification 'name', the 'name' does not specify a width. (3443)")]
        In_the_fixed_width_specification_name_the_name_does_not_specify_a_width = 3443,

        [Description("The fixed-width specification 'name' contains no column widths. (3444)")]
        The_fixed_width_specification_name_contains_no_column_widths = 3444,

        [Description("Incorrect version of Jet DLL file was found. (3445)")]
        Incorrect_version_of_Jet_DLL_file_was_found = 3445,

        [Description("Jet VBA file not found. (3446)")]
        Jet_VBA_file_not_found = 3446,

        [Description("The Jet VBA file failed to initialize when called. (3447)")]
        The_Jet_VBA_file_failed_to_initialize_when_called = 3447,

        [Description("OLE system function call failed. (3448)")]
        OLE_system_function_call_failed = 3448,

        /// <summary>
        /// This is the first of three members with the same message. The later ones at 3621 and
        /// 3622 carry suffixes, and each value still maps to its own name.
        /// </summary>
        [Description("No country code found in connect string for an attached (or linked) table. (3449)")]
        No_country_code_found_in_connect_string_for_an_attached_or_linked_table = 3449,

        /// <summary>
        /// Values 3450 and 3451 are unused before this member.
        /// </summary>
        [Description("You cannot make changes to the design of the database at this replica. (3452)")]
        You_cannot_make_changes_to_the_design_of_the_database_at_this_replica = 3452,

        [Description("You cannot establish or maintain a relationship to a replicable table during this operation. (3453)")]
        You_cannot_establish_or_maintain_a_relationship_to_a_replicable_table_during_this_operation = 3453,

        /// <summary>
        /// Value 3454 is skipped before this member.
        /// </summary>
        [Description("Cannot make the 'name' object replicable. (3455)")]
        Cannot_make_the_name_object_replicable = 3455,

        [Description("Cannot make the 'name' object in 'name' container replicable. (3456)")]
        Cannot_make_the_name_object_in_name_container_replicable = 3456,

        [Description("You cannot set the KeepLocal property for an object that is already replicable. (3457)")]
        You_cannot_set_the_KeepLocal_property_for_an_object_that_is_already_replicable = 3457,

        [Description("The KeepLocal property cannot be set on a database; it can be set only on the objects in a database. (3458)")]
        The_KeepLocal_property_cannot_be_set_on_a_database_it_can_be_set_only_on_the_objects_in_a_database = 3458,

        [Description("Once a database has been made replicable, it cannot be made unreplicable. (3459)")]
        Once_a_database_has_been_made_replicable_it_cannot_be_made_unreplicable = 3459,

        [Description("The operation you attempted conflicts with an existing operation involving the replica. (3460)")]
        The_operation_you_attempted_conflicts_with_an_existing_operation_involving_the_replica = 3460,

        [Description("The replication property you are attempting to set or delete is read-only and cannot be changed. (3461)")]
        The_replication_property_you_are_attempting_to_set_or_delete_is_read_only_and_cannot_be_changed = 3461,

        /// <summary>
        /// Value 3462 is unused. The quoted 'name' placeholder stays literal.
        /// </summary>
        [Description("Cannot find the .dll 'name'. (3463)")]
        Cannot_find_the_dll_name = 3463,

        [Description("Data type mismatch in criteria expression. (3464)")]
        Data_type_mismatch_in_criteria_expression = 3464,

        [Description("The disk drive you are attempting to access is unreadable. (3465)")]
        The_disk_drive_you_are_attempting_to_access_is_unreadable = 3465,

        /// <summary>
        /// Values 3466 through 3471 are unused before this member.
        /// </summary>
        [Description("Disk full for path 'name'. (3472)")]
        Disk_full_for_path_name = 3472,

        /// <summary>
        /// Twelve values, 3473 through 3484, are unused. Values 3485 through 3492 then run
        /// together.
        /// </summary>
        [Description("The object cannot be made replicable because the database is not replicable. (3485)")]
        The_object_cannot_be_made_replicable_because_the_database_is_not_replicable = 3485,

        [Description("You cannot add a second ReplicationID Autonumber field to a table. (3486)")]
        You_cannot_add_a_second_ReplicationID_Autonumber_field_to_a_table = 3486,

        [Description("The database you are attempting to make replicable cannot be converted. (3487)")]
        The_database_you_are_attempting_to_make_replicable_cannot_be_converted = 3487,

        [Description("The value specified is not a ReplicaID for any replica in the replica set. (3488)")]
        The_value_specified_is_not_a_ReplicaID_for_any_replica_in_the_replica_set = 3488,

        [Description("The object specified is not replicable because it is missing a necessary resource. (3489)")]
        The_object_specified_is_not_replicable_because_it_is_missing_a_necessary_resource = 3489,

        [Description("Cannot make a new replica because the 'name' object in 'name' container could not be made replicable. (3490)")]
        Cannot_make_a_new_replica_because_the_name_object_in_name_container_could_not_be_made_replicable = 3490,

        [Description("The database must be opened in exclusive mode before it can be made replicable. (3491)")]
        The_database_must_be_opened_in_exclusive_mode_before_it_can_be_made_replicable = 3491,

        [Description("The synchronization failed because a design change could not be applied to one of the replicas. (3492)")]
        The_synchronization_failed_because_a_design_change_could_not_be_applied_to_one_of_the_replicas = 3492,

        /// <summary>
        /// Values 3493 through 3498 are unused before this member.
        /// </summary>
        [Description("Can't retrieve the full path information for a replica. (3499)")]
        Cant_retrieve_the_full_path_information_for_a_replica = 3499,

        /// <summary>
        /// From here on, members are spread thinly; 3500 to 3509 have no name, so casting them
        /// gives an unnamed value.
        /// </summary>
        [Description("The replica you are attempting to exchange with is currently being used in another exchange. (3510)")]
        The_replica_you_are_attempting_to_exchange_with_is_currently_being_used_in_another_exchange = 3510,

        [Description("The Microsoft Jet database engine could not read the system clock on your computer. (3515)")]
        The_Microsoft_Jet_database_engine_could_not_read_the_system_clock_on_your_computer = 3515,

        [Description("The replica name or ID does not match a currently managed replica. (3520)")]
        The_replica_name_or_ID_does_not_match_a_currently_managed_replica = 3520,

        [Description("The two replicas cannot be synchronized because there is no common point to start the synchronization. (3521)")]
        The_two_replicas_cannot_be_synchronized_because_there_is_no_common_point_to_start_the_synchronization = 3521,

        /// <summary>
        /// Values 3522 through 3525 are unused, as are 3516 to 3519 before the previous member.
        /// </summary>
        [Description("The name selected for the system object is already in use. (3526)")]
        The_name_selected_for_the_system_object_is_already_in_use = 3526,

        /// <summary>
        /// The hyphen in timed-out becomes an underscore, giving timed_out.
        /// </summary>
        [Description("The wait period for an event has timed-out. (3531)")]
        The_wait_period_for_an_event_has_timed_out = 3531,

        [Description("The system object used by a process still exists after the process has stopped. (3533)")]
        The_system_object_used_by_a_process_still_exists_after_the_process_has_stopped = 3533,

        [Description("The two replicas you are attempting to synchronize are from different replica sets. (3545)")]
        The_two_replicas_you_are_attempting_to_synchronize_are_from_different_replica_sets = 3545,

        [Description("The type of exchange you are attempting is not valid. (3546)")]
        The_type_of_exchange_you_are_attempting_is_not_valid = 3546,

        /// <summary>
        /// Value 3547 is unused between the two exchange members and this one.
        /// </summary>
        [Description("GUIDs do not match or the requested GUID could not be found. (3548)")]
        GUIDs_do_not_match_or_the_requested_GUID_could_not_be_found = 3548,

        [Description("The filename you provided is too long. (3549)")]
        The_filename_you_provided_is_too_long = 3549,

        [Description("There is no index on the GUID column. (3550)")]
        There_is_no_index_on_the_GUID_column = 3550,

        /// <summary>
        /// Value 3551 is skipped; 3552 and 3553 are consecutive.
        /// </summary>
        [Description("The size of the registry parameter exceeds the maximum allowed. (3552)")]
        The_size_of_the_registry_parameter_exceeds_the_maximum_allowed = 3552,

        [Description("The GUID could not be created. (3553)")]
        The_GUID_could_not_be_created = 3553,

        [Description("All valid nicknames for replicas are already in use. (3555)")]
        All_valid_nicknames_for_replicas_are_already_in_use = 3555,

        /// <summary>
        /// Values 3556 through 3558 are unused before this member.
        /// </summary>
        [Description("Failure to write because destination disk is full. (3559)")]
        Failure_to_write_because_destination_disk_is_full = 3559,

        [Description("The two replicas you are attempting to synchronize have the same ReplicaID. (3560)")]
        The_two_replicas_you_are_attempting_to_synchronize_have_the_same_ReplicaID = 3560,

        [Description("The two replicas you are attempting to synchronize both have design-master status. (3561)")]
        The_two_replicas_you_are_attempting_to_synchronize_both_have_design_master_status = 3561,

        /// <summary>
        /// Values 3562 through 3565 are unused before this member.
        /// </summary>
        [Description("Network IO error. (3566)")]
        Network_IO_error = 3566,

        [Description("The replica has been logically removed from the replica set and is no longer available. (3569)")]
        The_replica_has_been_logically_removed_from_the_replica_set_and_is_no_longer_available = 3569,

        [Description("A disk IO error occurred while reading or writing to the TEMP directory. (3572)")]
        A_disk_IO_error_occurred_while_reading_or_writing_to_the_TEMP_directory = 3572,

        [Description("The ReplicaID for this replica was reassigned during a move or copy procedure (3574)")]
        The_ReplicaID_for_this_replica_was_reassigned_during_a_move_or_copy_procedure = 3574,

        [Description("The disk drive you are attempting to write to is full. (3575)")]
        The_disk_drive_you_are_attempting_to_write_to_is_full = 3575,

        [Description("The database you are attempting to open is already in use by another application. (3576)")]
        The_database_you_are_attempting_to_open_is_already_in_use_by_another_application = 3576,

        [Description("Can't update replication system column. (3577)")]
        Cant_update_replication_system_column = 3577,

        /// <summary>
        /// Values 3578 through 3583 are unused before this member.
        /// </summary>
        [Description("Insufficient memory to complete operation. (3584)")]
        Insufficient_memory_to_complete_operation = 3584,

        [Description("You cannot make a password-protected database replicable or set password protection on a replicable database. (3592)")]
        You_cannot_make_a_password_protected_database_replicable_or_set_password_protection_on_a_replicable_database = 3592,

        [Description("Can't change a replicable database from allowing multiple data masters to allowing only a single data master. (3593)")]
        Cant_change_a_replicable_database_from_allowing_multiple_data_masters_to_allowing_only_a_single_data_master = 3593,

        [Description("Can't change a replicable database from allowing only a single data master to allowing multiple data masters. (3594)")]
        Cant_change_a_replicable_database_from_allowing_only_a_single_data_master_to_allowing_multiple_data_masters = 3594,

        [Description("The system tables in your replica are no longer reliable and the replica should not be used. (3595)")]
        The_system_tables_in_your_replica_are_no_longer_reliable_and_the_replica_should_not_be_used = 3595,

        /// <summary>
        /// Nine values, 3596 through 3604, are unused before this member.
        /// </summary>
        [Description("Synchronizing with a non-replicated database is not allowed. The 'name' database is not replicable. (3605)")]
        Synchronizing_with_a_non_replicated_database_is_not_allowed_The_name_database_is_not_replicable = 3605,

        [Description("The replication property you are attempting to delete is read-only and cannot be removed. (3607)")]
        The_replication_property_you_are_attempting_to_delete_is_read_only_and_cannot_be_removed = 3607,

        /// <summary>
        /// Value 3606 is skipped. Values 3607 through 3617 are then consecutive.
        /// </summary>
        [Description("Record length too long for an indexed Paradox table. (3608)")]
        Record_length_too_long_for_an_indexed_Paradox_table = 3608,

        [Description("No unique index found for referenced field of primary table. (3609)")]
        No_unique_index_found_for_referenced_field_of_primary_table = 3609,

        [Description("Same table referenced as both source and destination in make-table query. (3610)")]
        Same_table_referenced_as_both_source_and_destination_in_make_table_query = 3610,

        [Description("Can't execute data definition statements on attached data sources. (3611)")]
        Cant_execute_data_definition_statements_on_attached_data_sources = 3611,

        [Description("Multi-level GROUP BY clause not allowed in a subquery. (3612)")]
        Multi_level_GROUP_BY_clause_not_allowed_in_a_subquery = 3612,

        [Description("Can't create a relationship on attached (or linked) SQL tables. (3613)")]
        Cant_create_a_relationship_on_attached_or_linked_SQL_tables = 3613,

        [Description("GUID not allowed in Find method criteria expression. (3614)")]
        GUID_not_allowed_in_Find_method_criteria_expression = 3614,

        [Description("Type mismatch in JOIN expression. (3615)")]
        Type_mismatch_in_JOIN_expression = 3615,

        [Description("Updating data in an attached (or linked) table is not supported by this ISAM. (3616)")]
        Updating_data_in_an_attached_or_linked_table_is_not_supported_by_this_ISAM = 3616,

        [Description("Deleting data in an attached (or linked) table is not supported by this ISAM. (3617)")]
        Deleting_data_in_an_attached_or_linked_table_is_not_supported_by_this_ISAM = 3617,

        /// <summary>
        /// Values 3618 and 3619 are unused before this member.
        /// </summary>
        [Description("The connection for viewing your attached Excel worksheet was lost. (3620)")]
        The_connection_for_viewing_your_attached_Excel_worksheet_was_lost = 3620,

        /// <summary>
        /// This is the second copy of the country-code message; its suffix is its own value,
        /// matching the 3622 member that follows.
        /// </summary>
        [Description("No country code found in connect string for an attached (or linked) table. (3621)")]
        No_country_code_found_in_connect_string_for_an_attached_or_linked_table_3621 = 3621,

        /// <summary>
        /// This is the third member with this text. All three values, 3449, 3621 and 3622, stay
        /// distinct, so casting any of them gives a different name even though the descriptions
        /// read the same.
        /// </summary>
        [Description("No country code found in connect string for an attached (or linked) table. (3622)")]
        No_country_code_found_in_connect_string_for_an_attached_or_linked_table_3622 = 3622,

        /// <summary>
        /// This is the highest value, 3623; any larger int cast to this enum is unnamed. The
        /// trailing comma after the last member is legal C#, so a new member can be appended below
        /// without editing this line.
        /// </summary>
        [Description("Can't open replication system table 'name' because table is already in use. (3623)")]
        Cant_open_replication_system_table_name_because_table_is_already_in_use = 3623,
    }
}
