/*
 * Up rewrites byte label values in five ServiceDescription rows, picked by Id 18, 23, 24, 25 and
 * 30, and adds one link row joining service description 36 to service type 1023. Down deletes that
 * link and sets every column Up touched to 161. Running Up then Down therefore leaves 161 in each
 * of those columns, whatever they held before. The attributes tie the class to MsSqlDbContext and
 * give the migration id that orders it among others.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ObveDex.Data.MsSql.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(MsSqlDbContext))]
    [Migration("20230315140658_ServiceAdd_S010F08_9_4WDELTA")]
    public partial class ServiceAdd_S010F08_9_4WDELTA : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Only the Phase2 meter voltage label of row 18 changes here; no other column of that
            // row is touched.
            migrationBuilder.UpdateData(
                table: "ServiceDescription",
                keyColumn: "Id",
                keyValue: 18L,
                column: "MeterVoltageLabels_Phase2",
                value: (byte)177);

            // Rows 23, 24 and 25 get the same four values. Both Phase2 columns become 177 and both
            // Phase3 columns become 193, so primary and secondary labels match.
            migrationBuilder.UpdateData(
                table: "ServiceDescription",
                keyColumn: "Id",
                keyValue: 23L,
                columns: new[] { "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3" },
                values: new object[] { (byte)177, (byte)193, (byte)177, (byte)193 });

            migrationBuilder.UpdateData(
                table: "ServiceDescription",
                keyColumn: "Id",
                keyValue: 24L,
                columns: new[] { "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3" },
                values: new object[] { (byte)177, (byte)193, (byte)177, (byte)193 });

            migrationBuilder.UpdateData(
                table: "ServiceDescription",
                keyColumn: "Id",
                keyValue: 25L,
                columns: new[] { "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3" },
                values: new object[] { (byte)177, (byte)193, (byte)177, (byte)193 });

            // Row 30 changes only in its Phase3 columns, all three set to 193, including the meter
            // voltage label that row 18 changes in Phase2.
            migrationBuilder.UpdateData(
                table: "ServiceDescription",
                keyColumn: "Id",
                keyValue: 30L,
                columns: new[] { "PtSecondaryLabels_Phase3", "PtPrimaryLabels_Phase3", "MeterVoltageLabels_Phase3" },
                values: new object[] { (byte)193, (byte)193, (byte)193 });

            // The id pair is written as a new row rather than updated, so it must not already be
            // present; Down removes it by matching both columns.
            migrationBuilder.InsertData(
                table: "ServiceDescriptionServiceType",
                columns: new[] { "AnsiServiceDescriptionsId", "AnsiServiceTypesId" },
                values: new object[] { 36L, 1023L });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down starts by deleting the link row that Up added last, undoing the steps in
            // reverse order.
            migrationBuilder.DeleteData(
                table: "ServiceDescriptionServiceType",
                keyColumns: new[] { "AnsiServiceDescriptionsId", "AnsiServiceTypesId" },
                keyValues: new object[] { 36L, 1023L });

            migrationBuilder.UpdateData(
                table: "ServiceDescription",
                keyColumn: "Id",
                keyValue: 18L,
                column: "MeterVoltageLabels_Phase2",
                value: (byte)161);

            migrationBuilder.UpdateData(
                table: "ServiceDescription",
                keyColumn: "Id",
                keyValue: 23L,
                columns: new[] { "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3" },
                values: new object[] { (byte)161, (byte)161, (byte)161, (byte)161 });

            migrationBuilder.UpdateData(
                table: "ServiceDescription",
                keyColumn: "Id",
                keyValue: 24L,
                columns: new[] { "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3" },
                values: new object[] { (byte)161, (byte)161, (byte)161, (byte)161 });

            migrationBuilder.UpdateData(
                table: "ServiceDescription",
                keyColumn: "Id",
                keyValue: 25L,
                columns: new[] { "PtSecondaryLabels_Phase2", "PtSecondaryLabels_Phase3", "PtPrimaryLabels_Phase2", "PtPrimaryLabels_Phase3" },
                values: new object[] { (byte)161, (byte)161, (byte)161, (byte)161 });

            // Row 30's three Phase3 columns return to 161 here, the same value Down gives every
            // other column it resets.
            migrationBuilder.UpdateData(
                table: "ServiceDescription",
                keyColumn: "Id",
                keyValue: 30L,
                columns: new[] { "PtSecondaryLabels_Phase3", "PtPrimaryLabels_Phase3", "MeterVoltageLabels_Phase3" },
                values: new object[] { (byte)161, (byte)161, (byte)161 });
        }
    }
}
