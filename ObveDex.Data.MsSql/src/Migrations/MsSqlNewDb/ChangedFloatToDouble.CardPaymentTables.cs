/*
 * Creates six standalone tables in the dbo schema (ALERT, AUTOMATED_PAYMENT, CARD, CARD_DESIGN,
 * GROUP and PAYMENT_CALENDAR) when the migration is applied, and drops the same six when it is
 * reverted. Up makes one CreateTable call per table. Each table gets a single-column identity
 * primary key and no foreign keys or other indexes, so no call depends on another and their order
 * carries no meaning. The column types, lengths, precisions, nullability and defaults given here
 * are what SQL Server itself enforces on inserts and updates. Down removes all six tables with
 * DropTable, which discards every row stored in them.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ObveDex.Data.MsSql.Migrations.MsSqlNewDb
{
    /// <inheritdoc />
    public partial class ChangedFloatToDouble : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // ALERT requires TID (at most 8 characters), DESCRIPTION and LOCATION, while
            // RELATED_ID, AMOUNT and CARD_INFO may be NULL. AMOUNT is SQL Server float with no
            // precision given, which is the 8-byte float(53) and maps to C# double. It stores
            // binary approximations, so 0.1 comes back as the nearest double rather than an exact
            // value, unlike the decimal(p,2) money columns in the other tables. TimeStamp is
            // DateTime2 with its default 7-digit fractional precision and has no default, so every
            // insert must set it.
            migrationBuilder.CreateTable(
                name: "ALERT",
                schema: "dbo",
                columns: table => new
                {
                    ID = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    OPERATION_ID = table.Column<long>(type: "bigint", nullable: false),
                    RELATED_ID = table.Column<long>(type: "bigint", nullable: true),
                    TID = table.Column<string>(type: "nvarchar(8)", maxLength: 8, nullable: false),
                    AMOUNT = table.Column<double>(type: "float", nullable: true),
                    CARD_INFO = table.Column<string>(type: "nvarchar(256)", maxLength: 256, nullable: true),
                    DESCRIPTION = table.Column<string>(type: "nvarchar(256)", maxLength: 256, nullable: false),
                    LOCATION = table.Column<string>(type: "nvarchar(32)", maxLength: 32, nullable: false),
                    SEVERITY = table.Column<int>(type: "int", nullable: false),
                    TimeStamp = table.Column<DateTime>(type: "DateTime2", nullable: false)
                },
                constraints: table =>
                {
                    // The key covers only the identity ID. The "1, 1" annotation is seed and
                    // increment, so SQL Server numbers rows 1, 2, 3 and so on, and an insert must
                    // leave ID out unless IDENTITY_INSERT is on. Because ID is bigint, identity
                    // values can reach 9,223,372,036,854,775,807. OPERATION_ID and RELATED_ID have
                    // no unique constraint or index, so duplicate values are accepted and lookups
                    // on them scan the table.
                    table.PrimaryKey("PK_ALERT", x => x.ID);
                });

            // In AUTOMATED_PAYMENT, PAY_AMOUNT, both DEBT balances and PAY_FEE are decimal(15,2),
            // which leaves 13 digits before the point, so the largest value is
            // 9,999,999,999,999.99. MIN_LIMIT and MAX_LIMIT are decimal(7,2), which caps them at
            // 99,999.99, and writing 100000.00 fails with an arithmetic overflow error. Inputs
            // with more than two decimals are rounded to scale 2 when stored, so 12.345 becomes
            // 12.35. ACCOUNT_ID is bigint and required, while CARD_ID is a nullable int of the
            // same type as CARD.ID. No constraint ties either column to another row.
            migrationBuilder.CreateTable(
                name: "AUTOMATED_PAYMENT",
                schema: "dbo",
                columns: table => new
                {
                    ID = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    ACCOUNT_ID = table.Column<long>(type: "bigint", nullable: false),
                    USER_UPDATE = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false),
                    PAY_DATE = table.Column<int>(type: "int", nullable: false),
                    PAY_AMOUNT = table.Column<decimal>(type: "decimal(15,2)", nullable: false),
                    MIN_LIMIT = table.Column<decimal>(type: "decimal(7,2)", nullable: false),
                    MAX_LIMIT = table.Column<decimal>(type: "decimal(7,2)", nullable: false),
                    DEBT_START_BALANCE = table.Column<decimal>(type: "decimal(15,2)", nullable: false),
                    DEBT_END_BALANCE = table.Column<decimal>(type: "decimal(15,2)", nullable: false),
                    PAY_FEE = table.Column<decimal>(type: "decimal(15,2)", nullable: false),
                    TYPE = table.Column<bool>(type: "bit", nullable: false),
                    CARD_ID = table.Column<int>(type: "int", nullable: true),
                    FRECUENCY_PAY = table.Column<int>(type: "int", nullable: false),
                    NEXT_PAY_DATE = table.Column<DateTime>(type: "DateTime2", nullable: true),
                    STATUS = table.Column<bool>(type: "bit", nullable: false),
                    WebHookResult = table.Column<DateTime>(type: "DateTime2", nullable: true, defaultValueSql: "GETDATE()"),
                    CREATE_AT = table.Column<DateTime>(type: "DateTime2", nullable: false)
                },
                constraints: table =>
                {
                    // The GETDATE() default on WebHookResult applies only when an insert leaves
                    // that column out. An explicit NULL is stored as NULL because the column is
                    // nullable. GETDATE() returns the server's local time as datetime, with about
                    // 3 ms resolution, and that value is widened into DateTime2. CREATE_AT has no
                    // default and cannot be NULL, so every insert must supply it. The primary key
                    // again covers only the bigint identity ID.
                    table.PrimaryKey("PK_AUTOMATED_PAYMENT", x => x.ID);
                });

            // CARD's ID is an int identity, so it tops out at 2,147,483,647. PAN holds at most 23
            // characters, and PlasticsNumber is a computed column derived from it. The computed
            // column is not persisted, so it is evaluated on each read and cannot be written. For
            // a 16-character PAN, left 6 plus replicate('x', 16 - 10) plus right 4 gives the first
            // six characters, six x's and the last four, which is 16 characters again. For a PAN
            // shorter than 10 characters, the replicate count is negative, and SQL Server's
            // REPLICATE then returns NULL, which nulls the whole concatenation under the default
            // setting.
            migrationBuilder.CreateTable(
                name: "CARD",
                schema: "dbo",
                columns: table => new
                {
                    ID = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    PAN = table.Column<string>(type: "nvarchar(23)", maxLength: 23, nullable: false),
                    GROUP_ID = table.Column<int>(type: "int", nullable: false),
                    NAME_IN_CARD = table.Column<string>(type: "nvarchar(256)", maxLength: 256, nullable: false),
                    AIR_TRANSACTION_ID = table.Column<int>(type: "int", nullable: true),
                    GENERATED_DATE = table.Column<DateTime>(type: "DateTime2", nullable: false),
                    USER_ID = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false),
                    STATUS = table.Column<bool>(type: "bit", nullable: false),
                    ROLE_STATUS = table.Column<bool>(type: "bit", nullable: false),
                    REMITTANCE_STATUS = table.Column<bool>(type: "bit", nullable: false),
                    CLOSE_DATE = table.Column<DateTime>(type: "DateTime2", nullable: false),
                    DELIVERY_STATUS = table.Column<bool>(type: "bit", nullable: false),
                    ROLE = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    ACCOUNT_ID = table.Column<int>(type: "int", nullable: true),
                    USER_UPDATE = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false),
                    DELIVERY_DATE = table.Column<DateTime>(type: "DateTime2", nullable: true),
                    DELIVERY_FAIL_CAUSE = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    SEND_REMMITTANCE_DATE = table.Column<DateTime>(type: "DateTime2", nullable: true),
                    EXPIRATION_DATE = table.Column<DateTime>(type: "DateTime2", nullable: true),
                    PAYMENT = table.Column<decimal>(type: "decimal(15,2)", nullable: false, defaultValue: 0m),
                    PAYMENT_DUE_BALANCE = table.Column<decimal>(type: "decimal(15,2)", nullable: false, defaultValue: 0m),
                    PAYMENT_TO_CUT_BALANCE = table.Column<decimal>(type: "decimal(15,2)", nullable: false, defaultValue: 0m),
                    EXCEDENT_CREDIT = table.Column<decimal>(type: "decimal(15,2)", nullable: false, defaultValue: 0m),
                    PURCHASE_DEBIT = table.Column<decimal>(type: "decimal(15,2)", nullable: false, defaultValue: 0m),
                    EXCEDENT_DEBIT = table.Column<decimal>(type: "decimal(15,2)", nullable: false, defaultValue: 0m),
                    LIMIT_BALANCE = table.Column<decimal>(type: "decimal(15,2)", nullable: false),
                    LIMIT_PURCHASE_MONTH = table.Column<decimal>(type: "decimal(15,2)", nullable: false),
                    LIMIT_WITHDRAWAL_MONTH = table.Column<decimal>(type: "decimal(15,2)", nullable: false),
                    LIMIT_PURCHASE_WEEK = table.Column<decimal>(type: "decimal(15,2)", nullable: false),
                    LIMIT_WITHDRAWAL_WEEK = table.Column<decimal>(type: "decimal(15,2)", nullable: false),
                    EXCEDENT_LIMIT_WITHDRAWAL = table.Column<string>(type: "nvarchar(128)", maxLength: 128, nullable: false, defaultValue: "EXCEDENT_LIMIT_WITHDRAWAL"),
                    LIMIT_PURCHASE_AD_WEEK1 = table.Column<decimal>(type: "decimal(15,2)", nullable: false, defaultValue: 0m),
                    LIMIT_PURCHASE_AD_WEEK2 = table.Column<decimal>(type: "decimal(15,2)", nullable: false, defaultValue: 0m),
                    LIMIT_PURCHASE_AD_WEEK3 = table.Column<decimal>(type: "decimal(15,2)", nullable: false, defaultValue: 0m),
                    LIMIT_PURCHASE_AD_WEEK4 = table.Column<decimal>(type: "decimal(15,2)", nullable: false, defaultValue: 0m),
                    LIMIT_PURCHASE_AD_WEEK5 = table.Column<decimal>(type: "decimal(15,2)", nullable: false, defaultValue: 0m),
                    LIMIT_PURCHASE_AD_WEEK6 = table.Column<decimal>(type: "decimal(15,2)", nullable: false, defaultValue: 0m),
                    LIMIT_PURCHASE_AD_WEEK7 = table.Column<decimal>(type: "decimal(15,2)", nullable: false, defaultValue: 0m),
                    LIMIT_PURCHASE_AD_QUANTITY1_4 = table.Column<decimal>(type: "decimal(15,2)", nullable: false, defaultValue: 0m),
                    LIMIT_PURCHASE_AD_QUANTITY5_7 = table.Column<decimal>(type: "decimal(15,2)", nullable: false, defaultValue: 0m),
                    EXCEDENT_LIMIT_CREDIT = table.Column<decimal>(type: "decimal(15,2)", nullable: false, defaultValue: 0m),
                    EXCEDENT_LIMIT_BALANCE = table.Column<decimal>(type: "decimal(15,2)", nullable: false),
                    CARD_STOCK = table.Column<int>(type: "int", nullable: false, defaultValue: 0),
                    DISENO_ID = table.Column<int>(type: "int", nullable: true),
                    ALLOW_INTERNET_TRANSACTIONS = table.Column<bool>(type: "bit", nullable: false, defaultValue: false),
                    HEX_COLOR_PRINT = table.Column<string>(type: "nvarchar(120)", maxLength: 120, nullable: true),
                    IMG_TOP_PRINT = table.Column<string>(type: "nvarchar(120)", maxLength: 120, nullable: true),
                    IMG_FRONT_PRINT = table.Column<string>(type: "nvarchar(120)", maxLength: 120, nullable: true),
                    PlasticsNumber = table.Column<string>(type: "nvarchar(32)", maxLength: 32, nullable: false, computedColumnSql: "left([PAN], 6) + replicate('x', len([PAN]) - (6 + 4)) + right([PAN], 4)"),
                    REGISTRATION_TYPE = table.Column<int>(type: "int", nullable: false),
                    KIND_CONTRIBUTION = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: true),
                    REGISTRATION_TID = table.Column<string>(type: "nvarchar(8)", maxLength: 8, nullable: false),
                    EXEDENT_CREDIT = table.Column<decimal>(type: "decimal(15,2)", nullable: false, defaultValue: 0m),
                    Version = table.Column<int>(type: "int", rowVersion: true, nullable: false, defaultValue: 0),
                    MODIFY_AT = table.Column<DateTime>(type: "DateTime2", nullable: true, defaultValueSql: "GETDATE()")
                },
                constraints: table =>
                {
                    // Many of CARD's money columns default to 0, but LIMIT_BALANCE, the monthly
                    // and weekly purchase and withdrawal limits and EXCEDENT_LIMIT_BALANCE have no
                    // default and must be supplied. CLOSE_DATE is a required DateTime2 with no
                    // default. EXCEDENT_LIMIT_WITHDRAWAL is text, not decimal, and defaults to the
                    // literal string shown. Version is declared as an int flagged rowVersion with
                    // a default of 0. GROUP_ID, ACCOUNT_ID, DISENO_ID and AIR_TRANSACTION_ID are
                    // plain integers with no foreign key, so the database accepts values that
                    // match no row elsewhere.
                    table.PrimaryKey("PK_CARD", x => x.ID);
                });

            // CARD_DESIGN requires most of its text columns. These include BIN (at most 16
            // characters), PROGRAM_ID, Img, Caritas (at most 11), METADATA and USER_UPDATE. Only
            // NAME_HEX_COLOR_PRINT, KIND_CONTRIBUTION and the three print columns may be NULL. The
            // print columns use the same 120-character widths as the matching CARD columns, so a
            // value that fits in one fits in the other. CARD_STOCK defaults to 0 when an insert
            // leaves it out. Version is again an int flagged rowVersion with a default of 0.
            migrationBuilder.CreateTable(
                name: "CARD_DESIGN",
                schema: "dbo",
                columns: table => new
                {
                    ID = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    Name = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false),
                    DESIGN_DESCRIPTION = table.Column<string>(type: "nvarchar(48)", maxLength: 48, nullable: false),
                    PROGRAM_ID = table.Column<string>(type: "nvarchar(32)", maxLength: 32, nullable: false),
                    BIN = table.Column<string>(type: "nvarchar(16)", maxLength: 16, nullable: false),
                    Img = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false),
                    NAME_HEX_COLOR_PRINT = table.Column<string>(type: "nvarchar(7)", maxLength: 7, nullable: true),
                    KIND_CONTRIBUTION = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: true),
                    PIN_POLICY = table.Column<int>(type: "int", nullable: false),
                    Printable = table.Column<bool>(type: "bit", nullable: false),
                    Status = table.Column<bool>(type: "bit", nullable: false),
                    CARD_STOCK = table.Column<int>(type: "int", nullable: false, defaultValue: 0),
                    IMG_TOP_PRINT = table.Column<string>(type: "nvarchar(120)", maxLength: 120, nullable: true),
                    IMG_FRONT_PRINT = table.Column<string>(type: "nvarchar(120)", maxLength: 120, nullable: true),
                    HEX_COLOR_PRINT = table.Column<string>(type: "nvarchar(120)", maxLength: 120, nullable: true),
                    Caritas = table.Column<string>(type: "nvarchar(11)", maxLength: 11, nullable: false),
                    METADATA = table.Column<string>(type: "nvarchar(128)", maxLength: 128, nullable: false),
                    USER_UPDATE = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false),
                    Version = table.Column<int>(type: "int", rowVersion: true, nullable: false, defaultValue: 0)
                },
                constraints: table =>
                {
                    // The primary key is the int identity ID, which starts at 1 and steps by 1.
                    // Name, BIN and PROGRAM_ID carry no unique constraint, so two designs can
                    // share any of them. Nothing here links a design to CARD rows: CARD.DISENO_ID
                    // and GROUP.CardDesignId are plain nullable ints without foreign keys.
                    table.PrimaryKey("PK_CARD_DESIGN", x => x.ID);
                });

            // GROUP is a reserved word in T-SQL. The EF Core SQL Server generator brackets
            // identifiers, so this DDL works, but hand-written queries must write [dbo].[GROUP].
            // Nearly all the address, fiscal, bank and PA_ text columns are required and have no
            // default, so each insert must supply every one of them. Several nullable integers,
            // such as CorpCodigoCliente and CorpNoCliente, default to 0. That default applies only
            // when the column is omitted, and an explicit NULL is still stored.
            migrationBuilder.CreateTable(
                name: "GROUP",
                schema: "dbo",
                columns: table => new
                {
                    ID = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    Name = table.Column<string>(type: "nvarchar(256)", maxLength: 256, nullable: false),
                    CreditLimitamount = table.Column<decimal>(type: "decimal(17,2)", nullable: false),
                    FlagRenovated = table.Column<bool>(type: "bit", nullable: false, defaultValue: true),
                    CorpCodigoCliente = table.Column<int>(type: "int", nullable: true, defaultValue: 0),
                    CorpDayContribution = table.Column<int>(type: "int", nullable: false, defaultValue: 0),
                    CorpIdCargos = table.Column<int>(type: "int", nullable: true, defaultValue: 0),
                    CorpKind = table.Column<int>(type: "int", nullable: false, defaultValue: 0),
                    CorpMaxBalance = table.Column<int>(type: "int", nullable: true),
                    CorpNivelAcceso = table.Column<int>(type: "int", nullable: true, defaultValue: 0),
                    CorpNoCliente = table.Column<int>(type: "int", nullable: true, defaultValue: 0),
                    CorpTelefono1 = table.Column<string>(type: "nvarchar(16)", maxLength: 16, nullable: true),
                    CorpTelefono2 = table.Column<string>(type: "nvarchar(16)", maxLength: 16, nullable: true),
                    INTERNET_URL = table.Column<string>(type: "nvarchar(128)", maxLength: 128, nullable: true),
                    INTERNET_HEX = table.Column<string>(type: "nvarchar(8)", maxLength: 8, nullable: true),
                    INTERNET_SECURITY_CATEGORY = table.Column<string>(type: "nvarchar(8)", maxLength: 8, nullable: true),
                    INTERNET_HEX_PROGRESIVO = table.Column<string>(type: "nvarchar(8)", maxLength: 8, nullable: true),
                    PaymentAmount = table.Column<decimal>(type: "decimal(17,2)", nullable: false),
                    Fixedprice = table.Column<decimal>(type: "decimal(17,2)", nullable: false),
                    ExcessDebitAmount = table.Column<decimal>(type: "decimal(9,2)", nullable: false),
                    GroupName = table.Column<string>(type: "nvarchar(32)", maxLength: 32, nullable: false, defaultValue: ""),
                    NEW_REPLACEMENT = table.Column<bool>(type: "bit", nullable: false, defaultValue: true),
                    ProducerIntType = table.Column<int>(type: "int", nullable: false, defaultValue: 0),
                    GroupRfc = table.Column<string>(type: "nvarchar(14)", maxLength: 14, nullable: false),
                    Country = table.Column<string>(type: "nvarchar(32)", maxLength: 32, nullable: false),
                    DomicileName = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false),
                    DomicileAddress = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false),
                    DomicileExtendedAddress = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false),
                    DomicileExtendedAddress2 = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false),
                    DomicileLocality = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false),
                    DomicilePostalCode = table.Column<string>(type: "nvarchar(11)", maxLength: 11, nullable: false),
                    FiscalName = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false),
                    FiscalAddress = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false),
                    FiscalExtAddress = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false),
                    FiscalExtAddress2 = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false),
                    FiscalNeighborhood = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false),
                    FiscalCity = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false),
                    FiscalStateCode = table.Column<string>(type: "nvarchar(4)", maxLength: 4, nullable: false),
                    FiscalZipCode = table.Column<string>(type: "nvarchar(6)", maxLength: 6, nullable: false),
                    GroupType = table.Column<int>(type: "int", nullable: true),
                    GroupSubType = table.Column<int>(type: "int", nullable: true),
                    GroupCode = table.Column<string>(type: "nvarchar(16)", maxLength: 16, nullable: false),
                    GroupClabe = table.Column<string>(type: "nvarchar(18)", maxLength: 18, nullable: false),
                    GroupPhone = table.Column<string>(type: "nvarchar(16)", maxLength: 16, nullable: false),
                    GroupPhone2 = table.Column<string>(type: "nvarchar(16)", maxLength: 16, nullable: true),
                    GroupEmail = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false),
                    GroupStateCode = table.Column<string>(type: "nvarchar(20)", maxLength: 20, nullable: false),
                    Abbreviature = table.Column<string>(type: "nvarchar(256)", maxLength: 256, nullable: false),
                    Supervisor = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false),
                    AcceptWallet = table.Column<bool>(type: "bit", nullable: false),
                    AcceptPembs = table.Column<bool>(type: "bit", nullable: false),
                    BankAccountNumber = table.Column<string>(type: "nvarchar(10)", maxLength: 10, nullable: false),
                    BankAccountClabe = table.Column<string>(type: "nvarchar(18)", maxLength: 18, nullable: false),
                    BankBranchOffice = table.Column<string>(type: "nvarchar(32)", maxLength: 32, nullable: false),
                    BankRfc = table.Column<string>(type: "nvarchar(13)", maxLength: 13, nullable: false),
                    PA_MERCHANT_NUMBER = table.Column<string>(type: "nvarchar(16)", maxLength: 16, nullable: false),
                    PA_FTP_DOWNLOAD = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false),
                    PA_FTP_UPLOAD = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false),
                    PA_LOGIN_USERNAME = table.Column<string>(type: "nvarchar(16)", maxLength: 16, nullable: false),
                    PA_LOGIN_PASSWORD = table.Column<string>(type: "nvarchar(16)", maxLength: 16, nullable: false),
                    PA_LOGIN_PASSWORD2 = table.Column<string>(type: "nvarchar(16)", maxLength: 16, nullable: false),
                    PA_LOGIN_CONFIGURATION_ID = table.Column<string>(type: "nvarchar(32)", maxLength: 32, nullable: false),
                    PA_MERCHANT_GROUP_NUMBER = table.Column<string>(type: "nvarchar(16)", maxLength: 16, nullable: false),
                    PA_EMAIL = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false),
                    PA_AUTHENTICATION_CODE1 = table.Column<string>(type: "nvarchar(8)", maxLength: 8, nullable: false),
                    PA_AUTHENTICATION_CODE2 = table.Column<string>(type: "nvarchar(8)", maxLength: 8, nullable: false),
                    PA_BATCH_UPLOAD_KEY1 = table.Column<string>(type: "nvarchar(8)", maxLength: 8, nullable: false),
                    PA_BATCH_UPLOAD_KEY2 = table.Column<string>(type: "nvarchar(8)", maxLength: 8, nullable: false),
                    PA_USER_ID = table.Column<string>(type: "nvarchar(16)", maxLength: 16, nullable: false),
                    PA_LOGO_PATH = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false),
                    PA_SEND_TRANSACTIONS_PATH = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false),
                    ACCOUNT_TYPE = table.Column<int>(type: "int", nullable: false),
                    ACCOUNT_FEE = table.Column<decimal>(type: "decimal(9,2)", nullable: true),
                    ACCOUNT_FEE_CAP = table.Column<decimal>(type: "decimal(9,2)", nullable: true),
                    ACCOUNT_FEE_CIRCUIT_TYPE = table.Column<int>(type: "int", nullable: true),
                    ACCOUNT_FEE_EXCESSIVE = table.Column<decimal>(type: "decimal(9,2)", nullable: true),
                    ACCOUNT_COMISSION = table.Column<decimal>(type: "decimal(9,2)", nullable: true),
                    ACCOUNT_COMMISSION_CAP = table.Column<decimal>(type: "decimal(9,2)", nullable: true),
                    ACCOUNT_COMMISSION_CIRCUIT_TYPE = table.Column<int>(type: "int", nullable: false),
                    MONTH = table.Column<int>(type: "int", nullable: false, defaultValue: 12),
                    DEBT_PERC = table.Column<decimal>(type: "decimal(17,2)", nullable: false),
                    GRACE_PERIOD = table.Column<int>(type: "int", nullable: false, defaultValue: 0),
                    BonIndividual = table.Column<int>(type: "int", nullable: false, defaultValue: 0),
                    Bonification = table.Column<string>(type: "nvarchar(16)", maxLength: 16, nullable: false, defaultValue: "BONIFICACION"),
                    Extends = table.Column<string>(type: "nvarchar(16)", maxLength: 16, nullable: false, defaultValue: "EXTENDS"),
                    PaxSmallCommission1 = table.Column<int>(type: "int", nullable: false),
                    PaxSmallCommission2 = table.Column<int>(type: "int", nullable: false),
                    ReplacementExpirationMonthsPeriod = table.Column<int>(type: "int", nullable: true, defaultValue: 0),
                    ReplacementBeforeExpirationPeriod = table.Column<int>(type: "int", nullable: true, defaultValue: 0),
                    AdditionalMonthsForRenovation = table.Column<int>(type: "int", nullable: false, defaultValue: 0),
                    StatusLoad = table.Column<string>(type: "nvarchar(512)", maxLength: 512, nullable: false),
                    RetainCapture = table.Column<int>(type: "int", nullable: false, defaultValue: 0),
                    RetainCaptureTxn = table.Column<int>(type: "int", nullable: false, defaultValue: 0),
                    SignatureCapture = table.Column<bool>(type: "bit", nullable: false, defaultValue: false),
                    PaymentsCalendarNumberWeek = table.Column<int>(type: "int", nullable: false, defaultValue: 0),
                    PaymentsCalendarNumberMonth = table.Column<int>(type: "int", nullable: false, defaultValue: 0),
                    RenovatedTid = table.Column<string>(type: "nvarchar(8)", maxLength: 8, nullable: false),
                    PlasticPolicyCounter = table.Column<int>(type: "int", nullable: false, defaultValue: 0),
                    PlasticPolicyPrefixStart = table.Column<int>(type: "int", nullable: false, defaultValue: 0),
                    PlasticPolicyPrefixEnd = table.Column<int>(type: "int", nullable: false, defaultValue: 0),
                    RewardsTid = table.Column<int>(type: "int", nullable: true),
                    RewardsPOidPrincipal = table.Column<int>(type: "int", nullable: false),
                    RewardsPOidSecundario = table.Column<int>(type: "int", nullable: false),
                    RewardsRedemptionType = table.Column<int>(type: "int", nullable: true),
                    ForceClose = table.Column<int>(type: "int", nullable: false, defaultValue: 0),
                    ForceClosePerfil = table.Column<int>(type: "int", nullable: false, defaultValue: 0),
                    AdqAmount1_4 = table.Column<decimal>(type: "decimal(9,2)", nullable: false, defaultValue: 9.0m),
                    AdqAmount5_7 = table.Column<decimal>(type: "decimal(9,2)", nullable: false, defaultValue: 60.0m),
                    DolarAdqPurchasePembs = table.Column<bool>(type: "bit", nullable: false),
                    DolarAdqPurchaseCommerce = table.Column<bool>(type: "bit", nullable: false),
                    DolarAdqPurchaseWallet = table.Column<bool>(type: "bit", nullable: false),
                    Status = table.Column<int>(type: "int", nullable: false),
                    CardDesignId = table.Column<int>(type: "int", nullable: true),
                    IntTotalDaysToCancel = table.Column<int>(type: "int", nullable: false, defaultValue: 0),
                    MmbComplement = table.Column<int>(type: "int", nullable: true),
                    ReverseCopyDays = table.Column<int>(type: "int", nullable: true),
                    ServiceType = table.Column<int>(type: "int", nullable: false),
                    IsExternal = table.Column<bool>(type: "bit", nullable: false, defaultValue: false),
                    AdqCondition = table.Column<int>(type: "int", nullable: false, defaultValue: 0),
                    AdqMonths1_4 = table.Column<int>(type: "int", nullable: false, defaultValue: 0),
                    AdqMonths5_7 = table.Column<int>(type: "int", nullable: false, defaultValue: 0),
                    IsCorporative = table.Column<bool>(type: "bit", nullable: false, defaultValue: false),
                    DebtPrincipal = table.Column<int>(type: "int", nullable: false, defaultValue: 0),
                    HasMagState = table.Column<bool>(type: "bit", nullable: false, defaultValue: false),
                    FseRenovatedComission = table.Column<decimal>(type: "decimal(5,2)", nullable: false, defaultValue: 0m),
                    FseDivisorMaxAccountComission = table.Column<decimal>(type: "decimal(5,2)", nullable: false, defaultValue: 0m),
                    FseRenovatedBonificationDuration = table.Column<int>(type: "int", nullable: false, defaultValue: 0),
                    NameIcav = table.Column<string>(type: "nvarchar(32)", maxLength: 32, nullable: true),
                    PA_PLASTIC_FORMAT = table.Column<int>(type: "int", nullable: false),
                    InvoiceRenovationTime = table.Column<int>(type: "int", nullable: false),
                    InvoiceExpirationDays = table.Column<int>(type: "int", nullable: false),
                    PA_MMB_COMPLEMENT = table.Column<int>(type: "int", nullable: true),
                    Tid = table.Column<string>(type: "nvarchar(8)", maxLength: 8, nullable: false),
                    AccountComissionCircuitType = table.Column<int>(type: "int", nullable: false, defaultValue: 1),
                    AccountFeeCircuitType = table.Column<int>(type: "int", nullable: true, defaultValue: 1),
                    AccountFeeCap = table.Column<decimal>(type: "decimal(9,2)", nullable: true),
                    AccountCommissionCap = table.Column<decimal>(type: "decimal(9,2)", nullable: true)
                },
                constraints: table =>
                {
                    // Defaults that differ from zero in GROUP include MONTH = 12, AdqAmount1_4 =
                    // 9.00, AdqAmount5_7 = 60.00, FlagRenovated and NEW_REPLACEMENT = true, and
                    // both circuit-type columns in CamelCase = 1. Precision sets the range of each
                    // decimal column. decimal(17,2) columns reach 999,999,999,999,999.99,
                    // decimal(9,2) columns reach 9,999,999.99, and the two Fse decimal(5,2)
                    // columns reach only 999.99. ACCOUNT_COMMISSION_CIRCUIT_TYPE and
                    // AccountComissionCircuitType are separate columns with different rules: the
                    // first is required with no default, and the second defaults to 1. Likewise
                    // ACCOUNT_FEE_CAP and AccountFeeCap are stored independently.
                    table.PrimaryKey("PK_GROUP", x => x.ID);
                });

            // PAYMENT_CALENDAR requires PAY_DAY, NUMBER_OF_MONTHS, TYPE and USER_UPDATE.
            // NEXT_PAY_DATE may be NULL and has no default. FEE is bigint, not decimal, so it
            // holds whole numbers only, and writing 12.5 through an integer conversion would lose
            // the fraction. Its default of 0 fills the column when an insert leaves it out.
            migrationBuilder.CreateTable(
                name: "PAYMENT_CALENDAR",
                schema: "dbo",
                columns: table => new
                {
                    ID = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    PAY_DAY = table.Column<int>(type: "int", nullable: false),
                    NUMBER_OF_MONTHS = table.Column<int>(type: "int", nullable: false),
                    TYPE = table.Column<bool>(type: "bit", nullable: false),
                    NEXT_PAY_DATE = table.Column<DateTime>(type: "DateTime2", nullable: true),
                    FEE = table.Column<long>(type: "bigint", nullable: false, defaultValue: 0L),
                    USER_UPDATE = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false),
                    STATUS = table.Column<bool>(type: "bit", nullable: true, defaultValue: true),
                    CREATE_AT = table.Column<DateTime>(type: "DateTime2", nullable: true, defaultValueSql: "GETDATE()"),
                    UPDATE_AT = table.Column<DateTime>(type: "DateTime2", nullable: true, defaultValueSql: "GETDATE()")
                },
                constraints: table =>
                {
                    // STATUS, CREATE_AT and UPDATE_AT are nullable but have defaults. STATUS
                    // becomes bit 1 (true), and both dates become the server's GETDATE(), but only
                    // for inserts that omit the column. Nothing in this table refreshes UPDATE_AT
                    // when a row changes, so later updates keep the insert-time value unless the
                    // writer sets it. The primary key is the int identity ID.
                    table.PrimaryKey("PK_PAYMENT_CALENDAR", x => x.ID);
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down drops tables in the same order Up created them. That order works only because
            // no table here references another through a foreign key. If a constraint between
            // these tables is ever added, the referencing table has to be dropped first. Dropping
            // ALERT deletes all its rows with it.
            migrationBuilder.DropTable(
                name: "ALERT",
                schema: "dbo");

            // Dropping AUTOMATED_PAYMENT removes its stored balances, limits and schedule dates,
            // along with the GETDATE() default on WebHookResult.
            migrationBuilder.DropTable(
                name: "AUTOMATED_PAYMENT",
                schema: "dbo");

            // Dropping CARD also removes the PlasticsNumber computed column and the zero defaults
            // defined in Up, so reapplying Up yields an empty table whose identity restarts at 1.
            migrationBuilder.DropTable(
                name: "CARD",
                schema: "dbo");

            // CARD_DESIGN can be dropped before or after CARD, because CARD.DISENO_ID holds no
            // constraint pointing at it.
            migrationBuilder.DropTable(
                name: "CARD_DESIGN",
                schema: "dbo");

            // The generator brackets the reserved name GROUP here just as it did in CreateTable,
            // so the drop succeeds without special handling.
            migrationBuilder.DropTable(
                name: "GROUP",
                schema: "dbo");

            // PAYMENT_CALENDAR is dropped last, and after this call none of the six tables created
            // in Up remain in the dbo schema.
            migrationBuilder.DropTable(
                name: "PAYMENT_CALENDAR",
                schema: "dbo");
        }
    }
}
